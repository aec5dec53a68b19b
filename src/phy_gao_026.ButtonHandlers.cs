/*
 * Partial phy_gao_026 holding the UI button and slider handlers for the scene. Each OnClick
 * handler for a model sets the drag image's sprite, records the previous and new showObj, and
 * moves moveCube to that button before SetMoveCubeAndMoveImage hands the cube to the VR ray or
 * shows the drag image. The shake, speed and toggle handlers act on the shared showObj and state
 * flags, and they keep the desktop and VR controls showing the same values.
 */
using UnityEngine;
using Language = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il;
using UnityEngine.UI;
using HighlightingSystem;

public partial class phy_gao_026 : MonoBehaviour {
	//复位
	public void ResetI(){
		// Rebuilds dotTra's children from scratch: it removes them all, makes perINum copies of I,
		// then scatters them in three rectangles chosen by index band.
		Transform t = dotTra;
		while (dotTra.childCount > 0) {
			// DestroyImmediate is required here: a deferred Destroy would leave childCount
			// unchanged, so the loop would never end, and GetChild(i) below would index the old
			// children.
			DestroyImmediate (dotTra.GetChild (0).gameObject);
		}
		for (int i = 0; i < perINum; i++) {
			GameObject g = Instantiate (I);
			g.transform.SetParent (t);
		}
		for (int i = 0; i < perINum; i++) {
			// The bands are tested in order, so the middle rectangle only gets indices from
			// perINum*perX up to perINum*perY. For example, with perINum 100, perX 0.3 and perY
			// 0.6, indices 0–29, 30–59 and 60–99 fall in the three bands.
			if (i < perINum * perX) {
				t.GetChild (i).localPosition = new Vector3 (Random.Range (-0.022f, 0.022f), Random.Range (-0.015f, 0.015f), 0);
			} else if (i < perINum * perY) {
				t.GetChild (i).localPosition = new Vector3 (Random.Range (-0.03f, 0.03f), Random.Range (-0.015f, 0.015f), 0);
			} else {
				t.GetChild (i).localPosition = new Vector3 (Random.Range (-0.029f, 0.029f), Random.Range (-0.037f, 0.037f), 0);
			}
		}
	}

	/// <summary>
	/// Callers set moveCube.position first, because in the ray branch HitPos is snapped to the
	/// cube's current position.
	/// </summary>
	void SetMoveCubeAndMoveImage(){
		Lab3D.isMouseCtrlButton = true;
		// When CameraMain_S.IsChange is true, the cube is attached to the ShowLine ray as the held
		// object. Otherwise the drag image is shown instead.
		if (CameraMain_S.IsChange) {
			ShowLine.UseObj = moveCube.gameObject;
			ShowLine.HitPos.transform.parent = moveCube.transform;
			ShowLine.HitPos.transform.position = moveCube.transform.position;
			ShowLine.IsVRUI = false;
			ShowLine.UsedByRay = true;
			ShowLine.ObjInHandforRay = moveCube.gameObject;
		} else {
			moveInmage.gameObject.SetActive (true);
		}
		// Clears any rotation left on the cube from an earlier drag.
		moveCube.rotation = Quaternion.identity;
	}

	/// <summary>
	/// Hides every model root that the OnClick handlers can select.
	/// </summary>
	public void SetObjectAllFalse(){
		shuangDianDianJiHeTra.gameObject.SetActive (false);
		pingBanDianJiHeTra.gameObject.SetActive (false);
		buGuiZeDaoTiDianJiHeTra.gameObject.SetActive (false);
		pingBanYuanHuanDianJiHeTra.gameObject.SetActive (false);
		huanXingDaoTiDianJiHeTra.gameObject.SetActive (false);
		jueYuanQiuXingDaoTiTra.gameObject.SetActive (false);
		yanShiQiTra.gameObject.SetActive (false);
		dianDianJiHeTra.gameObject.SetActive (false);
		pingBanDianDianJiHeTra.gameObject.SetActive (false);
	}

	public void OnClickDianDianJiHe(){
		moveInmage.GetComponent<Image>().sprite = dianDianJiHe.GetComponent<Image>().sprite;
		// Each model handler keeps the outgoing selection in oldshowObj before it replaces
		// showObj.
		oldshowObj = showObj;
		showObj = dianDianJiHeTra;
		moveCube.position = dianDianJiHe.position;
		SetMoveCubeAndMoveImage ();
	}

	public void OnClickShuangDianDianJiHe(){
		moveCube.position = shuangDianDianJiHe.position;
		SetMoveCubeAndMoveImage ();
		moveInmage.GetComponent<Image>().sprite = shuangDianDianJiHe.GetComponent<Image>().sprite;
		oldshowObj = showObj;
		showObj = shuangDianDianJiHeTra;
	}

	public void OnClickPingBanDianJiHe(){
		oldshowObj = showObj;
		showObj = pingBanDianJiHeTra;
		moveCube.position = pingBanDianJiHe.position;
		moveInmage.GetComponent<Image>().sprite = pingBanDianJiHe.GetComponent<Image>().sprite;
		SetMoveCubeAndMoveImage ();
	}

	public void OnClickPingBanYuanHuanDianJiHe(){
		oldshowObj = showObj;
		showObj = pingBanYuanHuanDianJiHeTra;
		moveCube.position = pingBanYuanHuanDianJiHe.position;
		moveInmage.GetComponent<Image>().sprite = pingBanYuanHuanDianJiHe.GetComponent<Image>().sprite;
		SetMoveCubeAndMoveImage ();
	}

	public void OnClickPingBanDianDianJiHe (){
		moveInmage.GetComponent<Image>().sprite = pingBanDianDianJiHe.GetComponent<Image>().sprite;
		oldshowObj = showObj;
		showObj = pingBanDianDianJiHeTra;
		moveCube.position = pingBanDianDianJiHe.position;
		SetMoveCubeAndMoveImage ();
	}

	public void OnClickBuGuiZeDaoTiDianJiHe(){
		moveCube.position = buGuiZeDaoTiDianJiHe.position;
		SetMoveCubeAndMoveImage ();
		moveInmage.GetComponent<Image>().sprite = buGuiZeDaoTiDianJiHe.GetComponent<Image>().sprite;
		oldshowObj = showObj;
		showObj = buGuiZeDaoTiDianJiHeTra;
	}

	public void OnClickHuanXingDaoTiDianJiHe(){
		oldshowObj = showObj;
		showObj = huanXingDaoTiDianJiHeTra;
		moveInmage.GetComponent<Image>().sprite = huanXingDaoTiDianJiHe.GetComponent<Image>().sprite;
		moveCube.position = huanXingDaoTiDianJiHe.position;
		SetMoveCubeAndMoveImage ();
	}

	public void OnClickJueYuanQiuXingDaoTi(){
		oldshowObj = showObj;
		moveInmage.GetComponent<Image>().sprite = jueYuanQiuXingDaoTi.GetComponent<Image>().sprite;
		moveCube.position = jueYuanQiuXingDaoTi.position;
		showObj = jueYuanQiuXingDaoTiTra;
		SetMoveCubeAndMoveImage ();
	}

	public void OnClickYanShiQi(){
		moveCube.position = yanShiQi.position;
		oldshowObj = showObj;
		SetMoveCubeAndMoveImage ();
		moveInmage.GetComponent<Image>().sprite = yanShiQi.GetComponent<Image>().sprite;
		showObj = yanShiQiTra;
	}

	//摇晃
	public void OnClickShakeButton () {
		// Without a selected model the click does nothing. Otherwise it starts a shake that begins
		// to the right with a count of 2.
		if (showObj != null) {
			isShake = true;
			shakeRight = true;
			shakeCount = 2;
		}
	}
	//调速滑竿
	public void SpeedSliderChange(float f){
		// For the three models whose names match these localized keys, the speed change is refused
		// while exactly one of the two JiaZi clips is locked. The handler shows the hint and
		// resets both sliders to 0.
		if (showObj != null && (showObj.name == Language.Get("69") || showObj.name == Language.Get("70") || showObj.name == Language.Get ("103"))) {
			bool zhengLock = jiaZiZheng.GetComponent<phy_gao_026_JiaZi> ().isLock;
			bool fuLock = jiaZiFu.GetComponent<phy_gao_026_JiaZi> ().isLock;
			if (zhengLock != fuLock) {
				DoubleDianJiTiShi ();
				speedSlider.value = 0;
				vrspeedSlider.value = 0;
				return;
			}
		}
		// Mirrors the desktop slider onto the VR slider so both show the same speed.
		vrspeedSlider.value = speedSlider.value;
	}

	public void VRSpeedSliderChange(float f){
		if (showObj != null && (showObj.name == Language.Get("69") || showObj.name == Language.Get("70") || showObj.name == Language.Get ("103"))) {
			bool zhengLock = jiaZiZheng.GetComponent<phy_gao_026_JiaZi> ().isLock;
			bool fuLock = jiaZiFu.GetComponent<phy_gao_026_JiaZi> ().isLock;
			if (zhengLock != fuLock) {
				DoubleDianJiTiShi ();
				speedSlider.value = 0;
				vrspeedSlider.value = 0;
				return;
			}
		}
		// Same check as SpeedSliderChange, but it copies the VR value back onto the desktop
		// slider.
		speedSlider.value = vrspeedSlider.value;
	}

	//滑竿影响
	public void ScrollbarHorizontalOnValueChange() {
		Lab3D.isMouseCtrlButton = true;
	}

	//点和样式
	public void OnClickChangeDianHeButton() {
		// Toggles between two charge modes. Each mode moves the first sibling of fuCp004 to a
		// stored position, swaps fuLine's material, and writes the same label to both the desktop
		// and VR texts.
		isYiZhongDianHe = !isYiZhongDianHe;
		if (isYiZhongDianHe == false) {
			fuCp004.parent.GetChild (0).position = tongZhongDianHePos;
			changeDianHeText.text = Lab3D.languagesDic [Language.Get("101")];
			fuLine.GetComponent<MeshRenderer>().material = red;
			vrchangeDianHeText.text = Lab3D.languagesDic [Language.Get("101")];
		} else {
			fuCp004.parent.GetChild (0).position = yiZhongDianHePos;
			changeDianHeText.text = Lab3D.languagesDic [Language.Get("97")];
			fuLine.GetComponent<MeshRenderer>().material = green ;
			vrchangeDianHeText.text = Lab3D.languagesDic [Language.Get("97")];
		}
	}
	public void OnClickDaoTiButton(){
		// Off puts the conductor flat at its resting local position. On rotates it 270° about X
		// and raises it to a local y of about 0.228.
		isDaoTiOn = !isDaoTiOn;
		if (isDaoTiOn==false) {
			daoTiText.text=Lab3D.languagesDic[Language.Get("99")];
			vrdaoTiText.text=Lab3D.languagesDic[Language.Get("99")];
			daoTi.localEulerAngles=new Vector3 (0, 0, 0);
			daoTi.localPosition = new Vector3 (0.003f, 0.0013f, 0.08f);
		}else {
			daoTiText.text=Lab3D.languagesDic[Language.Get("98")];
			vrdaoTiText.text=Lab3D.languagesDic[Language.Get("98")];
			daoTi.localEulerAngles=new Vector3 (270, 0, 0);
			daoTi.localPosition = new Vector3 (0.003f, 0.2284404f, 0.0011f);
		}
	}
}
