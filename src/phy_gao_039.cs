/*
 * Runs an interactive scene by watching mouse state and object layers every frame, and it also
 * accepts slider and button handlers for a desktop canvas and a VR canvas. Input from both routes
 * ends in the two flags doesDianYuan and doesTongDian, and every change to them passes through
 * CheckState. When both flags are true, CheckState shows the helper objects, points the arrows,
 * the hand and the ciZhen children one way or the other, and moves step1 on to step2.
 * ChangeDianYuan swaps the line endpoints. While that happens, isChanging blocks other input until
 * BiHeKaiGuan runs 0.5 s later. Start must run first, because it caches the canvases and sets the
 * starting state.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_gao_039 : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, so it refers to whichever instance ran Start most recently.
	/// </summary>
	public static phy_gao_039 instance;
	private Button againButton;
	private Button vragainButton;
	public Transform tuVRNoClickButtom;
	public Transform tuVRNoClickTop;
	public Transform biaoVRNoClickButtom;
	public Transform biaoVRNoClickTop;
	private Transform canvas;
	private Transform vrcanvas;
	private Transform cameraMain;
	/// <summary>
	/// Goes from step1 to step2 in CheckState and from step2 to step3 in ChangeDianYuan; only
	/// reloading the scene sets it back.
	/// </summary>
	public Step step;
	public bool isShow;
	public Button showButton;
	public Button vrShowButton;
	public Transform[] show_Hide;
	/// <summary>
	/// While true, SetDianYuan and SetDianYuanVR do nothing, so the slider writes inside
	/// SetDianYuanValue cannot call back into it.
	/// </summary>
	private bool isChangingUI;
	public Transform rotateKaiGuan;
	public Transform moveKaiGuan;
	private Transform lookPos;
	private bool isMoving;
	/// <summary>
	/// Threshold used by SetKaiGuanDeg: angles from 0 up to but not including it set doesTongDian
	/// true; angles at or above it set it false. Its value comes from the inspector.
	/// </summary>
	public float leftDeg;
	public bool doesTongDian;
	public Slider kaiGuan;
	public Slider kaiGuanVR;
	/// <summary>
	/// The z angle that CheckKaiGuan eases rotateKaiGuan toward; SetKaiGuanDeg clamps it to 0..60.
	/// </summary>
	public float tarDeg;
	public Transform xueShengDianYuan;
	public Transform trigger_DianYuan;
	public Slider slider_DianYuan;
	public Slider slider_DianYuanVR;
	private bool doesDianYuan;
	private bool isTouchingDianYuan;
	public Transform lightKaiGuan;
	private Material lightMaterial;
	public Transform line1Point1;
	public Transform line1Point2;
	public Transform line2Point1;
	public Transform line2Point2;
	/// <summary>
	/// Selects which endpoint set and which orientation CheckState applies; only ChangeDianYuan
	/// flips it.
	/// </summary>
	public bool doesZheng;
	/// <summary>
	/// Four positions per set; indexes 0 to 3 go to line1Point1, line1Point2, line2Point1 and
	/// line2Point2.
	/// </summary>
	public Vector3[] fuPos = new Vector3[4], zhengPos = new Vector3[4];
	public Transform[] lines;
	public Transform dianLiuLine;
	/// <summary>
	/// True from the moment ChangeDianYuan or SetDianYuanValue opens the angle until BiHeKaiGuan
	/// closes it; CheckDianYuan and ChangeDianYuan ignore input during that time.
	/// </summary>
	private bool isChanging;
	public Transform fuZhuXian;
	public Transform jianTou;
	public Transform jianTouI;
	public Transform shiYiTu;
	public Transform showName;
	private bool isMoving_ShiYiTu;
	/// <summary>
	/// Captured once in Start; CheckRotate snaps back to this pose.
	/// </summary>
	private Vector3 startPos_ShiYiTu, startRot_ShiYiTu;
	public Transform ciZhen;
	public Transform hand;
	public Text restart;
	public Text vrrestart;
	public Text changeFangXiangText;
	public Text vrchangeFangXiangText;
	public Text xueshengDianYuanText;
	public Text vrxueshengDianYuanText;
	public Text ciGanXianText;
	public Text vrciGanXianText;
	public TextMesh dingZhiDianZuText;
	public TextMesh ciChangShiYiTuText;
	public TextMesh DianLiuFangXiangText;
	public TextMesh huanXingXianQuanText;

	#region API
	/// <summary>
	/// Writes the same localized string to each desktop and VR text pair, so both UIs stay in step.
	/// </summary>
	public void ChangeLanguage()
	{
		restart.text = Lab3D.languagesDic["restart"];
		vrrestart.text = Lab3D.languagesDic["restart"];
		changeFangXiangText.text = Lab3D.languagesDic["changeFangXiang"];
		vrchangeFangXiangText.text = Lab3D.languagesDic["changeFangXiang"];
		ciGanXianText.text = Lab3D.languagesDic["ciGanXian"];
		vrciGanXianText.text = Lab3D.languagesDic["ciGanXian"];
		xueshengDianYuanText.text = Lab3D.languagesDic["xueshengDianYuan"];
		vrxueshengDianYuanText.text = Lab3D.languagesDic["xueshengDianYuan"];
	}

	#endregion
	void Start()
	{
		// Needs only serialized Text fields, so it can run before the canvas lookups below.
		ChangeLanguage();
		instance = this;
		canvas = GameObject.Find("AllObj/Canvas").transform;
		vrcanvas = GameObject.Find("VRCanvas").transform;
		againButton = canvas.Find("Step/Button").GetComponent<Button>();
		// Both buttons reload the scene, which resets every field, including step.
		againButton.onClick.AddListener(delegate
		{
			RestartScene();
		});
		vragainButton = vrcanvas.Find("Step/Button").GetComponent<Button>();
		vragainButton.onClick.AddListener(delegate
		{
			RestartScene();
		});
		Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.8f, -1.5f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.4f, 0f);
		Lab3D.currentSceneName = "phy_gao_039";
		Lab3D.currentSceneTitleName = "title";
		Lab3D.currentSceneNotesName = "notes";
		Lab3D.titleNamePY = "基础实验29";
		StartStep1();
		// isShow set to true matches all show_Hide entries being active; SetDianHe toggles both
		// from here.
		isShow = true;
		showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["ciGanXian"];
		vrShowButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["ciGanXian"];
		for (int i = 0; i < show_Hide.Length; i++)
		{
			show_Hide[i].gameObject.SetActive(true);
		}
		isChangingUI = false;
		fuZhuXian.gameObject.SetActive(false);
		shiYiTu.gameObject.SetActive(false);
		showName.gameObject.SetActive(false);
		startPos_ShiYiTu = shiYiTu.position;
		startRot_ShiYiTu = shiYiTu.eulerAngles;
		doesDianYuan = false;
		slider_DianYuan.value = 0f;
		slider_DianYuanVR.value = 0f;
		// Emission is turned on here so that later SetColor calls on _EmissionColor change how the
		// object looks.
		lightMaterial = lightKaiGuan.GetComponent<MeshRenderer>().material;
		lightMaterial.EnableKeyword("_EMISSION");
		lightMaterial.SetColor("_EmissionColor", new Color(0.1f, 0.1f, 0.1f));
		lightKaiGuan.GetChild(0).gameObject.SetActive(false);
		lookPos = rotateKaiGuan.GetChild(0);
		doesTongDian = false;
		isMoving = false;
		// Starts open at 60. SetKaiGuanDeg sets both sliders to 0 when 60 is at or above leftDeg,
		// and its CheckState then hides the helper objects.
		tarDeg = 60f;
		SetKaiGuanDeg(60f);
		SetTriggerPos(60);
		SetCiZhen(90f);
	}

	private IEnumerator ChangeViewPos()
	{
		yield return new WaitForSeconds(0.1f);
	}
	
	void Update()
	{
		// The VR canvas raycaster is on only while CameraMain_S.IsChange is true; this is
		// rechecked every frame.
		if(CameraMain_S.IsChange)
		{
			vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
		}
		else if(!CameraMain_S.IsChange)
		{
			vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
		}

		// Three independent drag checks; each starts a drag only while its object is on layer 8
		// and mouseState is 1.
		CheckDianYuan();
		CheckKaiGuan();
		CheckRotate();
	}

	/// <summary>
	/// fuZhuXian being active serves as the "already shown" marker, so the show block and the
	/// step1-to-step2 move run once for each switch from off to on.
	/// </summary>
	private void CheckState()
	{
		if (doesDianYuan && doesTongDian)
		{
			if (!fuZhuXian.gameObject.activeInHierarchy)
			{
				fuZhuXian.gameObject.SetActive(true);
				shiYiTu.gameObject.SetActive(true);
				Lab3D.UpdatePlayerAndPlayerControl();
				showName.gameObject.SetActive(true);
				base.Invoke("ChangeViewPos", 0.03f);
				if (step == Step.step1)
				{
					StartStep2();
				}
			}
			// The two branches mirror each other: 0 versus 180 for the arrow children, the ciZhen
			// target and the diagram child, and 0 versus 180 about x for the hand.
			if (doesZheng)
			{
				for (int i = 0; i < jianTou.childCount; i++)
				{
					jianTou.GetChild(i).localEulerAngles = Vector3.zero;
				}
				jianTouI.localPosition = new Vector3(0.0414f, 0.1697f, 0f);
				jianTouI.localEulerAngles = new Vector3(151f, -90f, 90f);
				SetCiZhen(0f);
				hand.localEulerAngles = Vector3.zero;
				shiYiTu.GetChild(0).GetChild(0).localEulerAngles = Vector3.zero;
			}
			else
			{
				for (int j = 0; j < jianTou.childCount; j++)
				{
					jianTou.GetChild(j).localEulerAngles = new Vector3(0f, 180f, 0f);
				}
				jianTouI.localPosition = new Vector3(-0.0439f, 0.1698f, 0f);
				jianTouI.localEulerAngles = new Vector3(29f, -90f, 90f);
				SetCiZhen(180f);
				hand.localEulerAngles = new Vector3(180f, 0f, 0f);
				shiYiTu.GetChild(0).GetChild(0).localEulerAngles = new Vector3(0f, 180f, 0f);
			}
		}
		else
		{
			if (fuZhuXian.gameObject.activeInHierarchy)
			{
				fuZhuXian.gameObject.SetActive(false);
				shiYiTu.gameObject.SetActive(false);
				showName.gameObject.SetActive(false);
			}
			// If either flag is false, the ciZhen children return to their normal angle through
			// SetCiZhen(90).
			SetCiZhen(90f);
		}
	}

	/// <summary>
	/// An exact 0 or 180 is written as targetDeg to every ciZhen child, with the static k set to
	/// 0.1. Any other value sets k to 0.001 and calls SetNormalDeg on each child. Because k is
	/// static, every child uses it.
	/// </summary>
	private void SetCiZhen(float value)
	{
		if (value == 0f || value == 180f)
		{
			phy_gao_039_CiZhenMgr.k = 0.1f;
			for (int i = 0; i < ciZhen.childCount; i++)
			{
				ciZhen.GetChild(i).GetComponent<phy_gao_039_CiZhenMgr>().targetDeg = value;
			}
		}
		else
		{
			phy_gao_039_CiZhenMgr.k = 0.001f;
			for (int j = 0; j < ciZhen.childCount; j++)
			{
				ciZhen.GetChild(j).GetComponent<phy_gao_039_CiZhenMgr>().SetNormalDeg();
			}
		}
	}

	/// <summary>
	/// Acts only when the value is exactly 0 or exactly 1; values in between are ignored.
	/// </summary>
	public void SetDianYuan()
	{
		if (!isChangingUI)
		{
			if (slider_DianYuan.value == 0f)
			{
				SetDianYuanValue(false);
			}
			else if (slider_DianYuan.value == 1f)
			{
				SetDianYuanValue(true);
			}
		}
	}

	public void SetDianYuanVR()
	{
		if (!isChangingUI)
		{
			if (slider_DianYuanVR.value == 0f)
			{
				SetDianYuanValue(false);
			}
			else if (slider_DianYuanVR.value == 1f)
			{
				SetDianYuanValue(true);
			}
		}
	}

	/// <summary>
	/// Each press flips the state once, because isTouchingDianYuan stays true until release. On
	/// release, the trigger goes back to layer 0, ShowLine.UseObj is cleared and the trigger
	/// returns to a fixed position.
	/// </summary>
	private void CheckDianYuan()
	{
		if (!isChanging)
		{
			if (Lab3D.mouseState == 1 && trigger_DianYuan.gameObject.layer == 8)
			{
				if (!isTouchingDianYuan)
				{
					isTouchingDianYuan = true;
					if (doesDianYuan)
					{
						SetDianYuanValue(false);
					}
					else
					{
						SetDianYuanValue(true);
					}
				}
			}
			else if (isTouchingDianYuan)
			{
				isTouchingDianYuan = false;
				trigger_DianYuan.gameObject.layer = 0;
				ShowLine.UseObj = null;
				trigger_DianYuan.position = new Vector3(0.715f, 0.0496f, 0.17745f);
			}
		}
	}

	/// <summary>
	/// Keeps both sliders, the xueShengDianYuan tilt, the light child and the emission colour
	/// matched to state, then calls CheckState again.
	/// </summary>
	private void SetDianYuanValue(bool state)
	{
		if (state)
		{
			// Switching the supply on while the circuit is closed first opens the knife switch,
			// then closes it again 0.5 s later.
			if (doesTongDian)
			{
				isChanging = true;
				SetKaiGuanDeg(60f);
				SetTriggerPos(60);
				base.Invoke("BiHeKaiGuan", 0.5f);
			}
			// Set after the angle is reopened, so the CheckState inside SetKaiGuanDeg still sees
			// the old value. CheckState runs again on the last line and once more from
			// BiHeKaiGuan.
			doesDianYuan = true;
			isChangingUI = true;
			slider_DianYuan.value = 1f;
			slider_DianYuanVR.value = 1f;
			isChangingUI = false;
			xueShengDianYuan.localEulerAngles = new Vector3(0f, -270f, -20f);
			lightKaiGuan.GetChild(0).gameObject.SetActive(true);
			lightMaterial.SetColor("_EmissionColor", new Color(0f, 0.6f, 0f));
		}
		else
		{
			doesDianYuan = false;
			isChangingUI = true;
			slider_DianYuan.value = 0f;
			slider_DianYuanVR.value = 0f;
			isChangingUI = false;
			xueShengDianYuan.localEulerAngles = new Vector3(0f, -270f, 20f);
			lightKaiGuan.GetChild(0).gameObject.SetActive(false);
			lightMaterial.SetColor("_EmissionColor", new Color(0f, 0f, 0f));
		}
		CheckState();
	}

	/// <summary>
	/// The first frame of a press only sets isMoving. Later frames measure the angle between the
	/// drag offset and +x. On release the angle snaps: 45 becomes 60 and 20 becomes 0.
	/// </summary>
	private void CheckKaiGuan()
	{
		if (Lab3D.mouseState == 1 && moveKaiGuan.gameObject.layer == 8)
		{
			if (!isMoving)
			{
				isMoving = true;
			}
			else
			{
				tarDeg = Vector3.Angle(moveKaiGuan.position - rotateKaiGuan.position, Vector3.right);
				SetKaiGuanDeg(tarDeg);
			}
		}
		else if (isMoving)
		{
			isMoving = false;
			moveKaiGuan.gameObject.layer = 0;
			ShowLine.UseObj = null;
			tarDeg = Vector3.Angle(moveKaiGuan.position - rotateKaiGuan.position, Vector3.right);
			if (tarDeg >= 0f && tarDeg <= 30f)
			{
				SetKaiGuanDeg(0f);
				SetTriggerPos(0);
			}
			else if (tarDeg > 30f)
			{
				SetKaiGuanDeg(60f);
				SetTriggerPos(60);
			}
		}
		float z = rotateKaiGuan.localEulerAngles.z;
		// Halves the remaining gap each frame until it is under 0.1°. For example, 60 toward 0
		// gives 30, 15, 7.5 and so on.
		if (Mathf.Abs(tarDeg - z) >= 0.1f)
		{
			rotateKaiGuan.localEulerAngles = new Vector3(0f, 0f, Mathf.Lerp(z, tarDeg, 0.5f));
		}
	}

	/// <summary>
	/// Returns when both sliders already match, which is what SetKaiGuanDeg leaves behind, so only
	/// a slider that changed on its own gets past this check.
	/// </summary>
	public void SetKaiGuan()
	{
		if (!(kaiGuan.value == kaiGuanVR.value))
		{
			if (kaiGuan.value == 0f)
			{
				if (doesTongDian)
				{
					doesTongDian = false;
					SetKaiGuanDeg(60f);
					SetTriggerPos(60);
				}
			}
			else if (kaiGuan.value == 1f)
			{
				if (!doesTongDian)
				{
					doesTongDian = true;
					SetKaiGuanDeg(0f);
					SetTriggerPos(0);
				}
			}
		}
	}

	public void SetKaiGuanVR()
	{
		if (kaiGuanVR.value == kaiGuan.value)
		{
			return;
		}
		if (kaiGuanVR.value == 0f)
		{
			if (doesTongDian)
			{
				doesTongDian = false;
				SetKaiGuanDeg(60f);
				SetTriggerPos(60);
			}
		}
		else if (kaiGuanVR.value == 1f)
		{
			if (!doesTongDian)
			{
				doesTongDian = true;
				SetKaiGuanDeg(0f);
				SetTriggerPos(0);
			}
		}
	}

	/// <summary>
	/// A negative deg falls through both branches, leaving the flag and the sliders unchanged, but
	/// CheckState still runs.
	/// </summary>
	private void SetKaiGuanDeg(float deg)
	{
		if (deg >= 0f && deg < leftDeg)
		{
			doesTongDian = true;
			tarDeg = Mathf.Clamp(deg, 0f, 60f);
			kaiGuan.value = 1f;
			kaiGuanVR.value = 1f;
		}
		else if (deg >= leftDeg)
		{
			doesTongDian = false;
			tarDeg = Mathf.Clamp(deg, 0f, 60f);
			kaiGuan.value = 0f;
			kaiGuanVR.value = 0f;
		}
		CheckState();
	}

	/// <summary>
	/// Only 0 and 60 are handled; any other value leaves moveKaiGuan where it is.
	/// </summary>
	private void SetTriggerPos(int value)
	{
		switch (value)
		{
		case 0:
			moveKaiGuan.position = new Vector3(0.643f, 0.035f, -0.057f);
			moveKaiGuan.eulerAngles = new Vector3(0f, 0f, 0f);
			break;
		case 60:
			moveKaiGuan.position = new Vector3(0.603f, 0.104f, -0.057f);
			moveKaiGuan.eulerAngles = new Vector3(0f, 0f, 60f);
			break;
		}
	}

	/// <summary>
	/// While dragging, showName follows 0.5 above the diagram. On release within 0.3 of the start
	/// position, the diagram snaps back to its start pose.
	/// </summary>
	private void CheckRotate()
	{
		if (Lab3D.mouseState == 1 && shiYiTu.gameObject.layer == 8)
		{
			if (!isMoving_ShiYiTu)
			{
				isMoving_ShiYiTu = true;
			}
			else
			{
				showName.position = shiYiTu.position + new Vector3(0f, 0.5f, 0f);
			}
		}
		else if (isMoving_ShiYiTu)
		{
			isMoving_ShiYiTu = false;
			shiYiTu.gameObject.layer = 0;
			if (Vector3.Distance(shiYiTu.position, startPos_ShiYiTu) < 0.3)
			{
				shiYiTu.position = startPos_ShiYiTu;
				shiYiTu.eulerAngles = startRot_ShiYiTu;
			}
			showName.position = shiYiTu.position + new Vector3(0f, 0.5f, 0f);
		}
	}

	/// <summary>
	/// The step2 check runs before anything changes, so both flags must already be true. The angle
	/// opens, the endpoints swap, CheckState applies the new doesZheng, and BiHeKaiGuan closes the
	/// angle again 0.5 s later.
	/// </summary>
	public void ChangeDianYuan()
	{
		if (isChanging)
		{
			return;
		}
		if (doesDianYuan && doesTongDian && step == Step.step2)
		{
			StartStep3();
		}
		if (doesTongDian)
		{
			isChanging = true;
			SetKaiGuanDeg(60f);
			base.Invoke("BiHeKaiGuan", 0.5f);
		}
		if (doesZheng)
		{
			doesZheng = false;
			line1Point1.position = fuPos[0];
			line1Point2.position = fuPos[1];
			line2Point1.position = fuPos[2];
			line2Point2.position = fuPos[3];
		}
		else
		{
			doesZheng = true;
			line1Point1.position = zhengPos[0];
			line1Point2.position = zhengPos[1];
			line2Point1.position = zhengPos[2];
			line2Point2.position = zhengPos[3];
		}
		CheckState();
	}

	/// <summary>
	/// Called by name through Invoke; clearing isChanging here lets input through again.
	/// </summary>
	private void BiHeKaiGuan()
	{
		SetKaiGuanDeg(0f);
		SetTriggerPos(0);
		isChanging = false;
	}

	/// <summary>
	/// Toggles isShow, the button labels and every show_Hide entry, and turns the diagram's
	/// collider off while hidden.
	/// </summary>
	public void SetDianHe()
	{
		if (isShow)
		{
			isShow = false;
			showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["gengDuo"];
			vrShowButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["gengDuo"];
			for (int i = 0; i < show_Hide.Length; i++)
			{
				show_Hide[i].gameObject.SetActive(false);
			}
			shiYiTu.GetComponent<Collider>().enabled = false;
			return;
		}
		isShow = true;
		showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["ciGanXian"];
		vrShowButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["ciGanXian"];
		for (int j = 0; j < show_Hide.Length; j++)
		{
			show_Hide[j].gameObject.SetActive(true);
		}
		shiYiTu.GetComponent<Collider>().enabled = true;
		base.Invoke("ChangeViewPos", 0.03f);
	}

	/// <summary>
	/// Each StartStep method shows its localized step message and then sets step.
	/// </summary>
	public void StartStep1()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step1"], Lab3D.languagesDic["step1Str"]);
		step = Step.step1;
	}

	public void StartStep2()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step2"], Lab3D.languagesDic["step2Str"]);
		step = Step.step2;
	}

	public void StartStep3()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step3"], Lab3D.languagesDic["step3Str"]);
		step = Step.step3;
	}

	/// <summary>
	/// Rebuilds the spline mesh on child 0 of dianLiuLine and of each entry in lines.
	/// </summary>
	private void RefreshLines()
	{
		dianLiuLine.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
		for (int i = 0; i < lines.Length; i++)
		{
			lines[i].GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
		}
	}

	private void RestartScene()
	{
		SceneManager.LoadScene("phy_gao_039");
	}

	/// <summary>
	/// Values are ordered so the steps move forward from step1 through step3.
	/// </summary>
	public enum Step
	{
		step1 = 0,
		step2 = 1,
		step3 = 2
	}
}
