/*
 * Drives a draggable vessel that pours water into a target. Start records its home position, finds
 * the child water and gas objects, and places a clone of ShaoBeiNeiDan under the pouring animation
 * with a fixed transform and speeds. Update returns the vessel home when the mouse state drops
 * from 1 to 0. A trigger hit from the matching collider while water is shown hides the vessel,
 * starts the pouring animation and sets IsAddWater on phy_gao_072.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using vJiGl01UUJfXfNWas3;

public partial class ShaoBeiCtrl072 : MonoBehaviour
{
	public phy_gao_072 _phy_gao_072;

	public GameObject ShaoBeiDaoShuiAni;

	public GameObject WaterMesh;

	public GameObject HotWaterGasObj;

	public GameObject ShaoBeiNeiDan;

	private GameObject CopyNeiDan;

	private MegaFFD2x2x2 ffd2X2X2;

	private bool IsFirstFrameUp;

	private Vector3 CurrPos;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		_phy_gao_072 = GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(58288)).GetComponent<phy_gao_072>();
		CurrPos = base.transform.position;
		WaterMesh = base.transform.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(76540)).gameObject;
		HotWaterGasObj = base.transform.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(76430)).gameObject;
		CopyNeiDan = Object.Instantiate(ShaoBeiNeiDan);
		CopyNeiDan.transform.SetParent(ShaoBeiDaoShuiAni.transform);
		CopyNeiDan.transform.localPosition = new Vector3(-1.063f, -0.63f, 0f);
		CopyNeiDan.transform.localScale = new Vector3(0.6432f, 0.72f, 0.869f);
		CopyNeiDan.transform.localEulerAngles = new Vector3(0f, 90f, 270f);
		CopyNeiDan.transform.GetComponent<shaobeileidandaoshui>().speedx = 0.2f;
		CopyNeiDan.transform.GetComponent<shaobeileidandaoshui>().speedy = 0.2f;
		CopyNeiDan.transform.GetComponent<shaobeileidandaoshui>().speedz = 0.2f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		// IsFirstFrameUp makes the reset run once for each change from 1 to 0, not on every frame
		// the state stays 0.
		if (Lab3D.mouseState == 1 && !IsFirstFrameUp)
		{
			IsFirstFrameUp = true;
		}
		if (Lab3D.mouseState == 0 && IsFirstFrameUp)
		{
			IsFirstFrameUp = false;
			base.transform.position = CurrPos;
			ShowLine.UseObj = null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnTriggerEnter(Collider other)
	{
		if (WaterMesh.activeSelf)
		{
			if (other.name != DyyVDbaRvM1YfIq9il.KX0HrYNeb(76156))
			{
				return;
			}
			base.gameObject.SetActive(value: false);
			base.gameObject.layer = LayerMask.NameToLayer(DyyVDbaRvM1YfIq9il.KX0HrYNeb(1234));
			ShaoBeiDaoShuiAni.SetActive(value: true);
			_phy_gao_072.IsAddWater = true;
		}
		else
		{
			// With no water shown, any collider changes the layer, but the selection is cleared
			// only when the name matches below.
			base.gameObject.layer = LayerMask.NameToLayer(DyyVDbaRvM1YfIq9il.KX0HrYNeb(1234));
		}
		base.transform.position = CurrPos;
		if (other.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(76156))
		{
			ShowLine.UseObj = null;
		}
	}
}
