/*
 * Returns the experiment scene to its starting layout and provides the on-screen prompt messages
 * used during it. OnBackButtonClick moves the camera and props back to fixed positions, empties or
 * zeroes the measurement collections and counters, and restores the weights and equipment. It then
 * either opens a new curve or blanks the current curve's data, and refreshes the curve panel. Each
 * prompt method looks up text in Lab3D.languagesDic with a key from EncryptedStrings.Get and
 * passes it, with a duration, to TiShiCtrl.instance.TiShiMess. The prompts differ only in key,
 * duration and whether they are static.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DG.Tweening;
using UnityEngine;
using EncryptedStrings = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il;

public partial class phy_gao_003 : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBackButtonClick()
	{
		// The camera position and its look-at target are set together, so each reset starts from
		// the same viewpoint.
		camera.transform.position = new Vector3(0.8f, 0.5f, -0.8f);
		Lab3D.labScene.lookAtPositionNow1 = new Vector3(0.8f, 0.25f, 0f);
		gangchi.transform.position = new Vector3(-0.4f, 0.004f, 0.1f);
		gangchi.transform.localScale = new Vector3(1.688f, 1f, 1.688f);
		gangchi.transform.rotation = new Quaternion(0f, -180f, 0f, 0f);
		// The collider on gangchi is turned off here, and paper's is turned off below, while the
		// fama colliders are switched back on.
		gangchi.GetComponent<BoxCollider>().enabled = false;
		// Only the y coordinate is reset, so lahuan keeps its current x and z; gouma below follows
		// the same pattern.
		lahuan.transform.position = new Vector3(lahuan.transform.position.x, -0.01269237f, lahuan.transform.position.z);
		horizontal.transform.localScale = new Vector3(1.127f, 1f, 1f);
		vertical.transform.localScale = new Vector3(1f, 0.04f, 1f);
		gouma.transform.position = new Vector3(gouma.transform.position.x, -0.02119f, gouma.transform.position.z);
		paper.transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
		paper.transform.localScale = new Vector3(1f, 0.0001f, 0.02f);
		paper.transform.position = new Vector3(-0.25f, 0.03f, 0.007f);
		paper.GetComponent<BoxCollider>().enabled = false;
		car.transform.position = new Vector3(0.305f, 0.0366f, 0.007f);
		// This must run after the car is repositioned, because distanceXG is the x offset from the
		// car to its gunluan object; for example, gunluan at 0.355 and the car at 0.305 give 0.05.
		car.GetComponent<phy_gao_003_SmallCar>().distanceXG = car.GetComponent<phy_gao_003_SmallCar>().gunluan.transform.position.x - car.transform.position.x;
		isCreatPoint = false;
		foreach (GameObject point in points)
		{
			// DestroyImmediate removes the objects at once rather than at the end of the frame,
			// and the list keeps the destroyed references until the Clear that follows.
			UnityEngine.Object.DestroyImmediate(point);
		}
		points.Clear();
		chosePoints.Clear();
		famaNums.Clear();
		// The counters num01 to num06 and cnum01 to cnum05 return to zero along with their lists,
		// so counting starts over.
		num01 = 0;
		num02 = 0;
		num03 = 0;
		num04 = 0;
		num05 = 0;
		num06 = 0;
		cnum01 = 0;
		cnum02 = 0;
		cnum03 = 0;
		cnum04 = 0;
		cnum05 = 0;
		putNums.Clear();
		timesTable.Clear();
		isNext = false;
		numUpdate = 0;
		cameraNum = 0;
		cameraNum1 = 0;
		distancesTable.Clear();
		celiangNums.Clear();
		cnump01 = 0;
		cnump02 = 0;
		cnump03 = 0;
		cnump04 = 0;
		cnump05 = 0;
		// The loop walks from the last index down, so each removal does not shift an entry still
		// to be visited, and the list ends up empty.
		for (int c = celiangPoints.Count - 1; c >= 0; c--)
		{
			celiangPoints.Remove(celiangPoints[c]);
		}
		// Unlike celiangPoints, the distance, time and speed lists keep their length and only have
		// each slot set to zero, so code that indexes them by position still finds its slots.
		for (int d = 0; d < celiangDistances.Count; d++)
		{
			celiangDistances[d] = 0f;
		}
		for (int f = 0; f < celiangTimes.Count; f++)
		{
			celiangTimes[f] = 0f;
		}
		isMiddle = false;
		for (int g = 0; g < celiangSpeed.Count; g++)
		{
			celiangSpeed[g] = 0f;
		}
		isdepend = false;
		this.celiang = 0;
		celiangN = 0;
		isMakePoint = false;
		isMove = false;
		speed = 0f;
		// Zeroing the rigidbody velocity keeps the car from carrying momentum into the restored
		// layout now that speed and isMove are cleared.
		car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
		firstCount = 0;
		numClears.Clear();
		isClearCurrent = false;
		isNextClear = false;
		image.SetActive(false);
		// Each weight goes back to the transform stored for it, is reactivated and has its
		// collider re-enabled, so it can be picked up again.
		fama01.transform.position = famaCurrentPosition01.position;
		fama02.transform.position = famaCurrentPosition02.position;
		fama03.transform.position = famaCurrentPosition03.position;
		fama04.transform.position = famaCurrentPosition04.position;
		fama05.transform.position = famaCurrentPosition05.position;
		fama06.transform.position = famaCurrentPosition06.position;
		fama01.SetActive(true);
		fama02.SetActive(true);
		fama03.SetActive(true);
		fama04.SetActive(true);
		fama05.SetActive(true);
		fama06.SetActive(true);
		// The five cishi objects take their positions from cishiCurrentPositions by index, so that
		// collection needs at least five entries.
		cishi01.transform.position = cishiCurrentPositions[0].transform.position;
		cishi02.transform.position = cishiCurrentPositions[1].transform.position;
		cishi03.transform.position = cishiCurrentPositions[2].transform.position;
		cishi04.transform.position = cishiCurrentPositions[3].transform.position;
		cishi05.transform.position = cishiCurrentPositions[4].transform.position;
		cishi01.SetActive(true);
		cishi02.SetActive(true);
		cishi03.SetActive(true);
		cishi04.SetActive(true);
		cishi05.SetActive(true);
		fama01.GetComponent<BoxCollider>().enabled = true;
		fama02.GetComponent<BoxCollider>().enabled = true;
		fama03.GetComponent<BoxCollider>().enabled = true;
		fama04.GetComponent<BoxCollider>().enabled = true;
		fama05.GetComponent<BoxCollider>().enabled = true;
		fama06.GetComponent<BoxCollider>().enabled = true;
		lineAndGouma.SetActive(true);
		dianhuohuajishiqi.SetActive(true);
		chaZuoAndLine.SetActive(true);
		lixueguidao.SetActive(true);
		qudian.SetActive(true);
		// The spline mesh is rebuilt after qudian is reactivated, so its geometry matches the
		// current path.
		qudian.GetComponent<SplinePathMeshBuilder>().Refresh();
		kaiguan1.SetActive(true);
		carkaiguan.SetActive(true);
		detalX.SetActive(false);
		carMove.transform.localPosition = new Vector3(carMove.transform.localPosition.x, 0.034f, carMove.transform.localPosition.z);
		isNihe = false;
		isCanClear = true;
		gouma21.SetActive(true);
		gouma22.SetActive(true);
		gouma23.SetActive(true);
		gouma24.SetActive(true);
		gouma25.SetActive(true);
		text2g.SetActive(true);
		gouma20MoXin.SetActive(true);
		// Draws a fresh random integer from 0 to 9, because the int overload of Random.Range
		// excludes its upper bound.
		a = UnityEngine.Random.Range(0, 10);
		// When the flag for slot numNihe is set and the panel is active, lineNum advances, a new
		// curve is created, the panel is marked inactive and the slot counter moves on. If the
		// flag is set but the panel is inactive, nothing here changes.
		if (phy_gao_003_PanelCurveObject_S.instance.isNihes[phy_gao_003_PanelCurveObject_S.instance.numNihe])
		{
			if (phy_gao_003_PanelCurveObject_S.instance.isActive)
			{
				phy_gao_003_QuxianSetting.instance.lineNum++;
				phy_gao_003_QuxianSetting.instance.CreateNewQuXian();
				phy_gao_003_PanelCurveObject_S.instance.isActive = false;
				phy_gao_003_PanelCurveObject_S.instance.numNihe++;
			}
		}
		else
		{
			// Otherwise the first ten data points of the curve at lineNum get -1 for both X and Y,
			// which requires that curve to hold at least ten curveDatas.
			for (int h = 0; h < 10; h++)
			{
				phy_gao_003_PanelCurveObject_S.instance.labObjCurve.curves[phy_gao_003_QuxianSetting.instance.lineNum].curveDatas[h].fDataX = -1f;
				phy_gao_003_PanelCurveObject_S.instance.labObjCurve.curves[phy_gao_003_QuxianSetting.instance.lineNum].curveDatas[h].fDataY = -1f;
			}
		}
		// ShowLine.UseObj is dropped before player control is updated and the curve panel
		// refreshes, so the refresh sees no held object.
		ShowLine.UseObj = null;
		Lab3D.UpdatePlayerAndPlayerControl();
		phy_gao_003_PanelCurveObject_S.instance.OnButtonRefreshClick();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TiShiGuanBiDaDianJiShiQi()
	{
		// Text is read from the language dictionary each time a prompt is called, so it follows
		// whichever entries are loaded; the number is the duration passed to TiShiMess.
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(36412)], 3f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TiShiFangDaZhiDai()
	{
		// This prompt and TiShiCeLiangLiangDianJianJu pass 0.1 instead of the usual 3 or 5.
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(36692)], 0.1f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TiShiXuanZeHeShiDian()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(39130)], 3f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TiShiJiLuBiaoGe1()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(39148)], 5f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TiShiCeLiangXiaYiGeDian()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(39166)], 3f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TiShiCeLiangDianXuanQuCuoWu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(39186)], 5f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TiShiQingXuanZeFuJingDeCeLianDian()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(39208)], 5f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TiShiCeLiangLiangDianJianJu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(39234)], 0.1f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TiShiCeLiangWanCheng()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(39254)], 3f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TiShiZuiDaHuaXianChu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(39270)], 5f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TiShiShaoYuLiangGeDian()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(39288)], 5f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TiShiShengYuDianWuFaYiJianQuDian()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(39306)], 5f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TiShiJianGeBuTongWuFaYiJianQuDian()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(39332)], 5f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TiShiZuiHouYiGeBiaoZhiDian()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(39360)], 5f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TiShiWuXuZaiCeLiang()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(39382)], 5f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TiShiQingXianCeLiang()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(39398)], 3f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TiShiDangQianWuFaYiJianQuDian()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(39414)], 3f);
	}

	/// <summary>
	/// From here on the prompts are static, so callers can reach them through the class name
	/// without a phy_gao_003 instance.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TiShiJuLuWanCheng()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(39438)], 3f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TiShiCeLiangJuLi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(39454)], 3f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TiShiBuNengQingChu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(39470)], 3f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TiShiXuanZeShuJu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(39486)], 3f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TiShiWuXuQingChu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(39502)], 3f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TiShiBuNengNiHe()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(39518)], 5f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TiShiSanGeDian()
	{
		// This is the only prompt that passes a duration of 4.
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(39534)], 4f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TiShiYiXuanMan()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EncryptedStrings.Get(39548)], 3f);
	}
}
