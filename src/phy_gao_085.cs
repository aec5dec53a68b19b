/*
 * Simulates two-source water-wave interference on a grid mesh built in code, together with
 * expanding ring animations, path-difference circles and guide curves, for both desktop and VR
 * interfaces. Start initialises state and runs the Loading coroutine, which builds the mesh and
 * the lookup tables; done_Loading then lets the per-frame mesh update write heights. Each Update
 * first reads the switch and knob input, then spawns wave fronts once per rotation of the
 * vibrator, then advances the fronts in wavesA and wavesB into the displacement tables disA and
 * disB, and finally sums both tables into vertex heights and redraws the mesh. The UI handlers
 * keep each desktop control and its VR twin in step, and use isChangingUI so UI_KaiGuan and
 * UI_KaiGuanVR ignore calls made while the code itself sets slider values.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
public partial class phy_gao_085 : MonoBehaviour {
	#region ---字段---

	/// <summary>
	/// Assigned in Start; it is public and static so this controller can be reached without a
	/// reference.
	/// </summary>
	public static phy_gao_085 instance;
	Button againButton, vragainButton;
	Transform canvas, vrcanvas;
	bool isVR;
	/// <summary>
	/// Current tutorial step; SetKaiGuan moves it from step1 to step2 the first time the switch
	/// turns on.
	/// </summary>
	private Step step;

	//---组合---
	[Header("GameObject")]
	public GameObject go_KaiGuan;
	public GameObject go_XuanNiu;
	public GameObject tr_KaiGuan;//电键的提示物体
	public GameObject tr_XuanNiu;//旋钮的提示物体
	/// <summary>
	/// Each flag is true from the frame a press on the switch or knob hint object begins until the
	/// frame it ends, so each press is handled once.
	/// </summary>
	bool isMoving_KaiGuan, isMoving_XuanNiu;
	public Transform go_RotateUpDown/*摇摆角度*/, go_RotateCircle/*转动角度*/;
	/// <summary>
	/// Degrees of knob rotation per world unit the hint object is dragged; Start overwrites the
	/// inspector value with 1800, so a 0.01 drag turns the knob 18 degrees.
	/// </summary>
	public float offset2Deg;//旋钮偏移转角度的系数
	/// <summary>
	/// Degrees per second the vibrator turns, kept at 360 times value_PinLv so one revolution takes
	/// one wave period.
	/// </summary>
	float speed_Rotate;
	/// <summary>
	/// Re-armed while the vibrator angle is below 60 degrees and cleared when a wave is spawned, so
	/// one wave front is made per revolution.
	/// </summary>
	bool doesCreate;//旋转到该角度时，是否创建水波
	//---辅助线---
	public GameObject go_LineRenderers;
	public GameObject go_WorldCanvas;
	//---更新mesh---
	[Header("Mesh水波")]
	public GameObject go_Mesh;//水波面
	Mesh mesh;//水波数据
	public Material mat_Mesh;
	/// <summary>
	/// Mesh width and depth in mesh-local units, and the number of grid cells along each axis; the
	/// vertex grid has (segment.x+1)*(segment.y+1) points.
	/// </summary>
	public int2 size = new int2 {
		x = 50,
		y = 50
	},// 尺寸
	segment = new int2 {
		x = 10,
		y = 10
	};//细分份数
	/// <summary>
	/// Flat index list for the mesh, with six entries (two triangles) per grid cell.
	/// </summary>
	int[] triangles;//每个点的顶点索引
	float deltaLength, deltaHeight;
	Vector3[] vertexes;
	Vector3 offsetPos, lastPos, startPos_XuanNiu;
	//---更新波浪---
	[Header("Wave")]
	public int2 posA = new int2(),
	posB = new int2();//顶点坐标
	public float length_Wave;//默认波长
	public float height_Wave;//波高
	public float speed_Wave;//波速
	public float value_PinLv;//频率
	public List<Wave> wavesA;
	/// <summary>
	/// Triangular table filled each frame: disA[f][d] is the summed displacement from source A at
	/// grid offset (f, d) with d ≤ f, and its 81 rows cover offsets up to 80 cells along either
	/// axis.
	/// </summary>
	float[][] disA;//存储每个波的位移
	public List<Wave> wavesB;
	float[][] disB;
	[System.Serializable]
	public struct Wave {
		public float length;//波长
		public float height;//波高
		public float pos;//位置
		/// <summary>
		/// Wave number 2π/length, computed in Init; a Wave created without Init has k = 0 and adds
		/// no height.
		/// </summary>
		float k;//因子
		public void Init(float length, float height) {
			this.length = length;
			this.height = height;
			pos = 0;
			k = 2 * Mathf.PI / length;
		}
		public bool DoesDisappear() {//是否消失
			// A front is dropped once its trailing edge passes radius 100; with length 4 that
			// happens when pos reaches 104.
			if (pos - length >= 100) {
				return true;
			}
			return false;
		}
		public bool DoesNear(float x) {//距离这个坐标是不是够近
			// Open interval (pos - length, pos): points on either boundary, or outside it, get
			// nothing from this front.
			if (x > pos - length && x < pos) {
				return true;
			}
			return false;
		}
		public float Calculate_Height(float x) {//计算这个波给这个坐标带来的位移
			// Example: with length 4 and pos 6, x = 5 gives sin(π/2), the full height, and x = 3
			// gives sin(3π/2), the negative height.
			return height * Mathf.Sin((pos - x) * k);
		}
	}
	//---更新圆圈---
	[Header("Circle")]
	public Transform go_CircleA; public Transform go_CircleB;//存放圆圈A和圆圈B
	public Transform go_CircleA_All;
	public Transform go_CircleB_All;
	public Transform go_Circle_Save;//储存预制体
	public GameObject prefab_Circle;
	Coroutine ct_Circle;
	public int segment_Circle;
	public int radius_Circle;
	public LineRenderer lr_CircleL, lr_CircleR;
	/// <summary>
	/// For each source, index 0 enables high-colour rings and index 1 enables low-colour rings;
	/// UI_ChooseShow never sets both to 0.
	/// </summary>
	public int[] state_CircleA = new int[2]; public int[] state_CircleB = new int[2];
	public Color color_High, color_Low;//改变颜色
	/// <summary>
	/// Path difference selected with UI_ChooseLength; 100 means none is selected, because that
	/// handler only produces even values from 12 downward.
	/// </summary>
	public float deltaRadius/*改变半径*/;
	public int count_ShiYiTu;
	bool isMoving_ShiYiTu;
	/// <summary>
	/// maxTime_ShiYiTu is the ring spawn period; high-colour rings spawn at the end of each period
	/// and low-colour rings half way through it.
	/// </summary>
	float curTime_ShiYiTu, maxTime_ShiYiTu;
	bool doesCreate_BoGu;
	/// <summary>
	/// Held as a field so Init and GetDistance act on this stored struct rather than on a copy.
	/// </summary>
	Distance distance;
	//---显示隐藏---
	[Header("Show_Hide显示隐藏")]
	public GameObject[] go_ShowHide;//需要显示隐藏的物体
	bool doesShow;
	//---UI---
	[Header("UI")]
	public Slider slider_KaiGuan;//开关滑动条
	public Slider slider_KaiGuanVR;
	public Button button_ShowHide;
	public Button button_ShowHideVR;
	public Transform panel_ShiYiTu;
	public Transform panel_ShiYiTuVR;
	public Button button_LeftHigh, button_LeftLow, button_RightHigh, button_RightLow;
	public Button button_LeftHighVR, button_LeftLowVR, button_RightHighVR, button_RightLowVR;
	public Transform button_Stop;
	public Transform button_StopVR;
	public GameObject go_MesCross;
	public GameObject go_MesCrossVR;
	/// <summary>
	/// Set around code that writes slider values, so the slider handlers return without calling
	/// SetKaiGuan again.
	/// </summary>
	bool isChangingUI;
	[Header("State")]
	public bool done_Loading = false;
	public bool isOn_KaiGuan;
	//---临时信息---
	Wave wave;
	float deg_Circle, deg_UpDown;//保存临时状态
	[Header("LineRenderer辅助线")]
	public LineRenderer lr_Left;//外层线
	public LineRenderer lr_Right;
	public LineRenderer lr_Left_Outside;//内层线
	public LineRenderer lr_Right_Outside;
	public float deltaRadiusLine;
	public float minY_SQ, maxY_SQ;//Z坐标的范围
	public int segment_SQ;//细分
	#endregion

	#region ---Select look move---
	public Transform lineCp;
	public Transform lineFollow;
	public Transform yanShiQi;
	public bool isSelectLookMove = false;
	public float moveSpeed = 5f;
	public Vector3 targetPos;
	public Quaternion targetRot;
	#endregion

	#region ---Text---
	public Text restartText,
	vrrestartText;
	public Text kaiGuanSliderText,
	vrkaiGuanSliderText;
	public Text UIboChangTx,
	vrUIboChangTx;
	public Text infoTitle,
	vrinfoTitle;
	public Text infoL,
	vrinfoL;
	public Text infoR,
	vrinfoR;
	public Text infoLF,
	vrinfoLF;
	public Text infiLG,
	vrinfiLG;
	public Text infoRF,
	vrinfoRF;
	public Text infiRG,
	vrinfiRG;
	#endregion
	/// <summary>
	/// Fills every label on both the desktop canvas and the VR canvas from Lab3D.languagesDic, so
	/// each desktop text and its VR counterpart show the same entry.
	/// </summary>
	public void ChangeLanguage() {
		restartText.text = Lab3D.languagesDic["重置"];
		vrrestartText.text = Lab3D.languagesDic["重置"];
		button_ShowHide.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["显示"];
		button_ShowHideVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["显示"];
		button_Stop.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["开始&停止"];
		button_StopVR.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["开始&停止"];
		kaiGuanSliderText.text = Lab3D.languagesDic["开关"];
		vrkaiGuanSliderText.text = Lab3D.languagesDic["开关"];
		UIboChangTx.text = Lab3D.languagesDic["改变波程"];
		vrUIboChangTx.text = Lab3D.languagesDic["改变波程"];
		infoTitle.text = Lab3D.languagesDic["水波干涉演示器"];
		vrinfoTitle.text = Lab3D.languagesDic["水波干涉演示器"];
		infoL.text = Lab3D.languagesDic["圆圈从此处发出"];
		vrinfoL.text = Lab3D.languagesDic["圆圈从此处发出"];
		infoR.text = Lab3D.languagesDic["绿运动方向"];
		vrinfoR.text = Lab3D.languagesDic["绿运动方向"];
		infoLF.text = Lab3D.languagesDic["旋钮"];
		vrinfoLF.text = Lab3D.languagesDic["旋钮"];
		infiLG.text = Lab3D.languagesDic["通过开关是否运作"];
		vrinfiLG.text = Lab3D.languagesDic["通过开关是否运作"];
		infoRF.text = Lab3D.languagesDic["旋钮"];
		vrinfoRF.text = Lab3D.languagesDic["旋钮"];
		infiRG.text = Lab3D.languagesDic["通过开关是否运作"];
		vrinfiRG.text = Lab3D.languagesDic["通过开关是否运作"];
	}
	/// <summary>
	/// Calls ChangeLanguage first, then wires the restart buttons, resets the switch, knob, rings
	/// and toggles to their off state, and picks the world canvas raycaster from
	/// CameraMain_S.IsChange. StartCoroutine(Loading()) runs Loading up to its first yield at once,
	/// so the mesh exists before the first Update.
	/// </summary>
	void Start() {
		ChangeLanguage();
		targetPos = yanShiQi.position;
		targetRot = yanShiQi.rotation;
		instance = this;
		canvas = GameObject.Find("Canvas").transform;
		vrcanvas = GameObject.Find("VrUICanvas").transform;
		againButton = canvas.Find("RestartB").GetComponent<Button>();
		againButton.onClick.AddListener(RestartScene);
		vragainButton = vrcanvas.Find("RestartB").GetComponent<Button>();
		vragainButton.onClick.AddListener(RestartScene);
		Lab3D.labScene.initCameraPosition1 = new Vector3(0.06f, 0.78f, -1.46f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(0.06f, 0.4f, 0f);
		Lab3D.currentSceneName = "phy_gao_085";
		Lab3D.currentSceneTitleName = "";
		Lab3D.currentSceneNotesName = "";
		Lab3D.titleNamePY = "";
		isMoving_KaiGuan = false;
		isMoving_XuanNiu = false;
		isOn_KaiGuan = false;
		go_KaiGuan.transform.localEulerAngles = new Vector3(0f, -90f, -15f);
		go_XuanNiu.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		startPos_XuanNiu = go_XuanNiu.transform.position;
		offset2Deg = 1800f;
		value_PinLv = 5f;
		// The default of 5 Hz gives 1800 degrees per second until the knob is first turned.
		speed_Rotate = 360f * value_PinLv;
		doesCreate = true;//水波的创建开关
		go_LineRenderers.SetActive(false);
		go_WorldCanvas.SetActive(false);
		panel_ShiYiTu.gameObject.SetActive(false);
		panel_ShiYiTuVR.gameObject.SetActive(false);
		mesh = go_Mesh.GetComponent<MeshFilter>().mesh;
		deltaRadius = 100f;
		phy_gao_085_Circle.tr_Parent = go_Circle_Save;
		isMoving_ShiYiTu = true;
		curTime_ShiYiTu = 0f;
		// Ring spawn period in seconds: with 0.59, high rings appear every 0.59 s and low rings
		// appear 0.295 s after each of them.
		maxTime_ShiYiTu = 0.59f;
		doesCreate_BoGu = false;
		for (int i = 0; i < go_CircleA.childCount; i++) {
			go_CircleA.GetChild(i).gameObject.SetActive(false);
			go_CircleA.GetChild(i).GetComponent<phy_gao_085_Circle>().doesLoop = true;
		}
		for (int i = 0; i < go_CircleB.childCount; i++) {
			go_CircleB.GetChild(i).gameObject.SetActive(false);
			go_CircleB.GetChild(i).GetComponent<phy_gao_085_Circle>().doesLoop = true;
		}
		// Both sources start with only high-colour rings enabled, and the first child of each
		// button shows its enabled state.
		state_CircleA[0] = 1;
		button_LeftHigh.transform.GetChild(0).gameObject.SetActive(true);
		button_LeftHighVR.transform.GetChild(0).gameObject.SetActive(true);
		state_CircleA[1] = 0;
		button_LeftLow.transform.GetChild(0).gameObject.SetActive(false);
		button_LeftLowVR.transform.GetChild(0).gameObject.SetActive(false);
		state_CircleB[0] = 1;
		button_RightHigh.transform.GetChild(0).gameObject.SetActive(true);
		button_RightHighVR.transform.GetChild(0).gameObject.SetActive(true);
		state_CircleB[1] = 0;
		button_RightLow.transform.GetChild(0).gameObject.SetActive(false);
		button_RightLowVR.transform.GetChild(0).gameObject.SetActive(false);
		doesShow = false;
		for (int i = 0; i < go_ShowHide.Length; i++) {
			go_ShowHide[i].SetActive(false);
		}
		// The slider writes below are wrapped so the slider handlers ignore them.
		isChangingUI = true;
		slider_KaiGuan.value = 0f;
		slider_KaiGuanVR.value = 0f;
		button_ShowHide.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["显示"];
		button_ShowHideVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["显示"];
		button_Stop.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["开始&停止"];
		button_StopVR.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["开始&停止"];
		isChangingUI = false;
		done_Loading = false;
		isVR = CameraMain_S.IsChange;
		if (isVR) {
			go_WorldCanvas.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = false;
			go_WorldCanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
		} else {
			go_WorldCanvas.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = true;
			go_WorldCanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
		}
		StartCoroutine(Loading());
		StartStep1();
	}

	#region ---visuals---
	/// <summary>
	/// Only waits 0.1 s and then ends; it changes no state.
	/// </summary>
	IEnumerator ChangeViewPos() {
		yield return new WaitForSeconds(0.1f);
	}

	#endregion
	/// <summary>
	/// The call order matters: switch and knob input set the wave length and rotation speed before
	/// a wave is spawned, waves advance before the mesh samples their tables, and the mesh is
	/// redrawn every frame. The look-move part below runs only while CameraMain_S.IsChange is true;
	/// otherwise the method returns early after restoring the saved pose.
	/// </summary>
	void Update() {
		// Swaps between GraphicRaycaster and WorldCanvasRaycast only on the frame IsChange flips,
		// which isVR tracks.
		if (CameraMain_S.IsVR) {
			if (CameraMain_S.IsChange) {
				if (!isVR) {
					isVR = true;
					go_WorldCanvas.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = false;
					go_WorldCanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
				}
				vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
			} else {
				if (isVR) {
					isVR = false;
					go_WorldCanvas.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = true;
					go_WorldCanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
				}
				vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
			}
		}
		Update_KaiGuan();
		Update_XuanNiu();
		Update_CreateWave();
		Update_CreateCircle();
		Update_RefreshWaves();
		Update_RefreshMesh();
		if (CameraMain_S.IsChange) {
			// The tag switch between ground and underGroud happens once per mode change and is
			// followed by Lab3D.UpdatePlayerAndPlayerControl.
			if (yanShiQi.tag == "underGroud") {
				yanShiQi.tag = "ground";
				Lab3D.UpdatePlayerAndPlayerControl();
			}
		} else {
			if (yanShiQi.tag == "ground") {
				yanShiQi.tag = "underGroud";
				Lab3D.UpdatePlayerAndPlayerControl();
				yanShiQi.position = targetPos;
				yanShiQi.rotation = targetRot;
				lineCp.position = lineFollow.position;
			}
			return;
		}
		// Eases the device back to targetPos and targetRot while mouseState is not 1; each frame
		// covers moveSpeed*deltaTime of the remaining gap, and the device snaps into place once it
		// is within 0.001 units.
		if (isSelectLookMove && Lab3D.mouseState != 1) {
			yanShiQi.gameObject.layer = 0;
			yanShiQi.position = UnityEngine.Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
			yanShiQi.rotation = UnityEngine.Quaternion.Lerp(
			yanShiQi.rotation, this.targetRot, moveSpeed * Time.deltaTime);
			if ((yanShiQi.position - targetPos).magnitude < 0.001f)//当物体移动与旋转完毕后再恢复
			{
				yanShiQi.position = targetPos;
				yanShiQi.rotation = targetRot;
				isSelectLookMove = false;
			}
		}
		// A press while the device is on layer 8 arms the return move, which starts once
		// mouseState changes.
		if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1) {
			isSelectLookMove = true;
		}
		lineCp.position = lineFollow.position;
	}

	/// <summary>
	/// CreateMesh runs synchronously on the first call. The distance table and the two displacement
	/// tables follow over the next frames, and only then does done_Loading let CalculateVertexes
	/// read them.
	/// </summary>
	IEnumerator Loading() {
		CreateMesh();
		yield return new WaitForEndOfFrame();
		// Builds a table of 102 rows, enough for any offset pair up to 101; offsets up to 80 are
		// requested below.
		distance.Init(101);
		yield return new WaitForEndOfFrame();
		// Row i holds i+1 entries, so each unordered offset pair is stored once.
		disA = new float[81][];
		for (int i = 0; i < disA.Length; i++) {
			disA[i] = new float[i + 1];
		}
		disB = new float[81][];
		for (int i = 0; i < disB.Length; i++) {
			disB[i] = new float[i + 1];
		}
		done_Loading = true;
	}
	#region ---电键开关---
	void Update_KaiGuan() {
		// Toggles the switch once per press: the first frame with mouseState 1 and the hint object
		// on layer 8 flips it. The release frame puts the hint object back on layer 0 and clears
		// ShowLine.UseObj.
		if (Lab3D.mouseState == 1 && tr_KaiGuan.layer == 8) {
			if (!isMoving_KaiGuan) //按下电键
			{
				isMoving_KaiGuan = true;
				if (isOn_KaiGuan) {
					SetKaiGuan(0);
				} else {
					SetKaiGuan(1);
				}
			}
		} else if (isMoving_KaiGuan) {
			isMoving_KaiGuan = false;
			tr_KaiGuan.layer = 0;
			ShowLine.UseObj = null;
		}
	}
	#endregion
	#region ---转动旋钮---
	/// <summary>
	/// Turns the knob by dragging its hint object. Each frame, the hint object's movement since the
	/// last frame is converted to degrees and added to the knob angle, and the new angle sets the
	/// wave length, the frequency and the vibrator speed. On release the hint object is put back
	/// where it started.
	/// </summary>
	void Update_XuanNiu() {
		if (Lab3D.mouseState == 1 && tr_XuanNiu.layer == 8) {
			if (!isMoving_XuanNiu) {
				isMoving_XuanNiu = true;
				lastPos = tr_XuanNiu.transform.position;
				// The first frame of a drag only records the starting position.
				return;
			}
			offsetPos = tr_XuanNiu.transform.position - lastPos;
			// Moves below 0.0001 units are ignored, so tiny jitter leaves the knob alone.
			if (offsetPos.sqrMagnitude < 0.00000001f) {
				return;
			}
			float a = go_XuanNiu.transform.localEulerAngles.y;
			// Euler angles come back in the range 0 to 360; mapping them to -180 to 180 lets the
			// quadrant tests below work, so 300 becomes -60.
			if (a >= 180f) {
				a -= 360f;
			}
			// The quadrant decides which drag axes turn the knob and with which sign, and each
			// quadrant clamps to its own range. The exact values -90, 0 and 90 are boundaries
			// reached through those clamps, and each uses one axis only. Example: a = -30 with a
			// drag of x 0.01 and y 0 adds 18 degrees, giving -12.
			if (a > -180f && a < -90f) {
				a += -offsetPos.x * offset2Deg;
				a += offsetPos.y * offset2Deg;
				a = Mathf.Clamp(a, -120f, -90f);
			} else if (a == -90f) {
				a += offsetPos.y * offset2Deg;
			} else if (a > -90f && a < 0f) {
				a += offsetPos.x * offset2Deg;
				a += offsetPos.y * offset2Deg;
				a = Mathf.Clamp(a, -90f, 0f);
			} else if (a == 0f) {
				a += offsetPos.x * offset2Deg;
			} else if (a > 0f && a < 90f) {
				a += offsetPos.x * offset2Deg;
				a += -offsetPos.y * offset2Deg;
				a = Mathf.Clamp(a, 0f, 90f);
			} else if (a == 90f) {
				a += -offsetPos.y * offset2Deg;
				UnityEngine.Debug.Log("Up To Zero");
			} else if (a > 90f && a < 180f) {
				a += -offsetPos.x * offset2Deg;
				a += -offsetPos.y * offset2Deg;
				a = Mathf.Clamp(a, 89f, 120f);
			}
			go_XuanNiu.transform.localEulerAngles = new Vector3(0f, a, 0f);
			// Angles from -120 to 120 map to wave lengths from 3 to 5. For example, -60 gives 3.5,
			// the frequency becomes speed_Wave / 3.5, and the vibrator then turns 360 degrees per
			// period.
			length_Wave = 4f + a / 120f;
			this.value_PinLv = speed_Wave / length_Wave;
			speed_Rotate = 360f * value_PinLv;
			lastPos = tr_XuanNiu.transform.position;
		} else if (isMoving_XuanNiu) {
			isMoving_XuanNiu = false;
			tr_XuanNiu.layer = 0;
			ShowLine.UseObj = null;
			tr_XuanNiu.transform.position = startPos_XuanNiu;
		}
	}
	#endregion
	#region ---创建波---
	/// <summary>
	/// Runs only while the switch is on. The vibrator angle is read back from the transform,
	/// advanced by speed_Rotate and wrapped below 360, and it drives both the spin and a ±5 degree
	/// rocking motion.
	/// </summary>
	void Update_CreateWave() {
		if (isOn_KaiGuan) {
			deg_Circle = go_RotateCircle.localEulerAngles.z;
			deg_Circle += speed_Rotate * Time.deltaTime;
			if (deg_Circle >= 360f) {
				deg_Circle -= 360;
			}
			go_RotateCircle.localEulerAngles = new Vector3(0f, 270f, deg_Circle);
			go_RotateUpDown.localEulerAngles = new Vector3(0f, 0f, 5f * Mathf.Sin(deg_Circle * Mathf.Deg2Rad));
			// One front per revolution: crossing 60 degrees spawns it, and dropping back below 60
			// after the wrap re-arms doesCreate.
			if (deg_Circle >= 60f) {
				if (doesCreate) {
					doesCreate = false;
					CreateWave();
				}
			} else {
				doesCreate = true;
			}
		}
	}
	/// <summary>
	/// Both sources always get a front with the same length and height at the same moment, so they
	/// stay in phase.
	/// </summary>
	void CreateWave() {
		Wave a = new Wave(), b = new Wave();
		a.Init(length_Wave, height_Wave);
		wavesA.Add(a);
		b.Init(length_Wave, height_Wave);
		wavesB.Add(b);
	}
	#endregion

	#region ---创建圆圈---
	/// <summary>
	/// Ring spawning runs on its own timer and does not check the switch; UI_StopAndPlay pauses it
	/// by clearing isMoving_ShiYiTu.
	/// </summary>
	void Update_CreateCircle() {
		if (!isMoving_ShiYiTu) {
			return;
		}
		curTime_ShiYiTu += Time.deltaTime;
		if (curTime_ShiYiTu >= maxTime_ShiYiTu) {
			curTime_ShiYiTu = 0f;
			CreateCircleAB();
			doesCreate_BoGu = true;
		}
		// doesCreate_BoGu allows one low-colour spawn per period, at the half-period mark.
		if (curTime_ShiYiTu >= maxTime_ShiYiTu * 0.5f && doesCreate_BoGu) {
			doesCreate_BoGu = false;
			CreateCircleAB2();
		}
	}
	void CreateCircleAB() {
		if (state_CircleA[0] > 0) {
			CreateCircle(go_CircleA_All, color_High);
		}
		if (state_CircleB[0] > 0) {
			CreateCircle(go_CircleB_All, color_High);
		}
	}
	void CreateCircleAB2() {
		if (state_CircleA[1] > 0) {
			CreateCircle(go_CircleA_All, color_Low);
		}
		if (state_CircleB[1] > 0) {
			CreateCircle(go_CircleB_All, color_Low);
		}
	}
	/// <summary>
	/// Reuses the first pooled object under go_Circle_Save when one exists, and otherwise
	/// instantiates the prefab with doesLoop false. Either way the object is reset under the new
	/// parent, recoloured, and its animator Speed is set to 1.
	/// </summary>
	void CreateCircle(Transform parent, Color color) {
		GameObject go;
		if (go_Circle_Save.childCount > 0) {
			go = go_Circle_Save.GetChild(0).gameObject;
		} else {
			go = Instantiate(prefab_Circle);
			go.GetComponent<phy_gao_085_Circle>().doesLoop = false;
		}
		// The parent is set before position and scale are reset, so those values are applied in the
		// frame of the new parent.
		go.transform.SetParent(parent);
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		go.GetComponent<Renderer>().material.color = color;
		go.transform.GetComponent<Animator>().SetFloat("Speed", 1f);
		go.SetActive(true);
	}
	#endregion
	#region ---更新水波信息---
	/// <summary>
	/// Fronts advance by speed_Wave*deltaTime and are removed in a backward loop so RemoveAt skips
	/// no entries. Each List element is a struct copy, so the moved copy is written back before it
	/// is tested. The table is rebuilt only while fronts exist; once none are left it keeps its
	/// last values.
	/// </summary>
	void Update_RefreshWaves() {
		for (int i = wavesA.Count - 1; i >= 0; i--) {
			wave = wavesA[i];
			wave.pos += speed_Wave * Time.deltaTime;
			wavesA[i] = wave;
			if (wave.DoesDisappear()) {
				wavesA.RemoveAt(i);
			}
		}
		if (wavesA.Count > 0) {
			float x;
			Wave p;
			for (int i = 0; i < disA.Length; i++) {
				for (int j = 0; j < disA[i].Length; j++) {
					disA[i][j] = 0f;
					// Distance from the source for the offset pair (i, j); for example (4, 3)
					// gives 5, and every front whose band covers 5 adds its height there.
					x = distance.GetDistance(i, j);
					for (int k = 0; k < wavesA.Count; k++) {
						p = wavesA[k];
						if (p.DoesNear(x)) {
							disA[i][j] += p.Calculate_Height(x);
						}
					}
				}
			}
		}
		for (int i = wavesB.Count - 1; i >= 0; i--) {
			wave = wavesB[i];
			wave.pos += speed_Wave * Time.deltaTime;
			wavesB[i] = wave;
			if (wave.DoesDisappear()) {
				wavesB.RemoveAt(i);
			}
		}
		if (wavesB.Count > 0) {
			float x;
			Wave p;
			for (int i = 0; i < disB.Length; i++) {
				for (int j = 0; j < disB[i].Length; j++) {
					disB[i][j] = 0f;
					x = distance.GetDistance(i, j);
					for (int k = 0; k < wavesB.Count; k++) {
						p = wavesB[k];
						if (p.DoesNear(x)) {
							disB[i][j] += p.Calculate_Height(x);
						}
					}
				}
			}
		}
	}
	#endregion
	#region ---更新Mesh---
	void Update_RefreshMesh() {
		CalculateVertexes();
		DrawMesh();
	}
	/// <summary>
	/// Each vertex height is the sum of both sources' displacements, read from the triangular
	/// tables by the vertex's offset from each source, with the larger offset as the row. Example:
	/// a vertex at column 53, row 24 with posA (50, 20) has offsets 3 and 4, so it reads
	/// disA[4][3], the value at distance 5. Offsets must stay within 80 to stay inside the tables.
	/// </summary>
	void CalculateVertexes() {
		if (!done_Loading) {
			return;
		}
		for (int i = 0, a, b, c, d, f; i <= segment.y; i++) {
			for (int j = 0; j <= segment.x; j++) {
				a = i * (segment.x + 1) + j;
				b = Mathf.Abs(j - posA.x);
				c = Mathf.Abs(i - posA.y);
				d = Mathf.Min(b, c);
				f = Mathf.Max(b, c);
				vertexes[a].y = disA[f][d];
				b = Mathf.Abs(j - posB.x);
				c = Mathf.Abs(i - posB.y);
				d = Mathf.Min(b, c);
				f = Mathf.Max(b, c);
				vertexes[a].y += disB[f][d];
			}
		}
	}
	/// <summary>
	/// Builds a flat grid of vertices in the XZ plane with spacing size/segment (50 over 10 cells
	/// gives 5 units), then two triangles per cell.
	/// </summary>
	void CreateMesh() {
		int a = (segment.x + 1) * (segment.y + 1),//顶点数量
		b = 0,//顶点索引
		c = segment.x * segment.y * 6,//三角形顶点的数量
		d = 0,//三角形索引
		f,//每行的顶点数量
		g, h, i, j, k, l;
		vertexes = new Vector3[a];//初始化所有顶点
		triangles = new int[c];//初始化三角形顶点的索引
		deltaLength = (float)size.x / segment.x;
		deltaHeight = (float)size.y / segment.y;
		for (i = 0; i <= segment.y; i++) {
			for (j = 0; j <= segment.x; j++) {
				vertexes[b] = new Vector3(j * deltaLength, 0f, i * deltaHeight);
				b++;
			}
		}
		f = segment.x + 1;
		for (k = 0; k < segment.y; k++) {
			for (l = 0; l < segment.x; l++) {
				g = k * f + l;
				h = (k + 1) * f + l;
				// The cell diagonal depends on which side of column 50 and row 20 the cell lies.
				// Cells where both tests agree use (g, h, g+1) and (h, h+1, g+1), splitting along
				// h to g+1; the others split along g to h+1, so the diagonal pattern mirrors
				// across those lines.
				if ((l < 50) == (k < 20)) {
					triangles[d] = g;
					triangles[d + 1] = h;
					triangles[d + 2] = g + 1;
					triangles[d + 3] = h;
					triangles[d + 4] = h + 1;
					triangles[d + 5] = g + 1;
				} else {
					triangles[d] = g;
					triangles[d + 1] = h + 1;
					triangles[d + 2] = g + 1;
					triangles[d + 3] = g;
					triangles[d + 4] = h;
					triangles[d + 5] = h + 1;
				}
				d += 6;
			}
		}
		DrawMesh();
	}
	/// <summary>
	/// Clear comes first because Unity rejects new vertices while the old triangle list points past
	/// the new vertex count; normals and bounds are recomputed after every height change.
	/// </summary>
	void DrawMesh() {
		mesh.Clear();
		mesh.vertices = vertexes;
		mesh.triangles = triangles;
		mesh.RecalculateNormals();
		mesh.RecalculateBounds();
	}
	#endregion
	#region ---UI---
	/// <summary>
	/// Index n selects a path difference of 12 - 2n grid units, so 0 gives 12 and 6 gives 0.
	/// Picking the current value again hides the circles and resets deltaRadius to 100.
	/// </summary>
	public void UI_ChooseLength(int index) {
		int a = 12 - 2 * index;
		if (deltaRadius != a) {
			deltaRadius = a;
			if (ct_Circle != null) {
				StopCoroutine(ct_Circle);
			}
			ct_Circle = StartCoroutine(Animation_Circle(deltaRadius, true));
			go_MesCross.SetActive(true);
			go_MesCrossVR.SetActive(true);
		} else {
			deltaRadius = 100f;
			if (ct_Circle != null) {
				StopCoroutine(ct_Circle);
				lr_CircleL.gameObject.SetActive(false);
				lr_CircleR.gameObject.SetActive(false);
			}
			TiShiCtrl.instance.TiShiSetFalse();
		}
	}
	/// <summary>
	/// Shows two expanding circles whose radii differ by delta: the right one grows with
	/// time*speed_Wave, and the left one lags by delta, or leads when delta is negative. The colour
	/// pair and the hint depend on the sign of delta and on whether it is zero, a multiple of 4, or
	/// neither. When either radius exceeds 80 the coroutine restarts itself without the hint,
	/// storing the new coroutine in ct_Circle so StopCoroutine can still stop it.
	/// </summary>
	IEnumerator Animation_Circle(float delta, bool isShow) {
		float time = 0f;
		float radius_L = 0f;
		lr_CircleL.gameObject.SetActive(true);
		lr_CircleL.transform.localScale = Vector3.zero;
		lr_CircleR.gameObject.SetActive(true);
		lr_CircleR.transform.localScale = Vector3.zero;
		if (delta >= 0f) {
			if (delta == 0f) {
				lr_CircleL.material.color = color_High;
				lr_CircleR.material.color = color_High;
				if (isShow) {
					TiShiOne();
				}
			} else if (delta % 4f == 0f) {
				lr_CircleL.material.color = color_High;
				lr_CircleR.material.color = color_High;
				if (isShow) {
					TiShiTwo(delta);
				}
			} else {
				lr_CircleL.material.color = color_Low;
				lr_CircleR.material.color = color_High;
				if (isShow) {
					TiShiThree(delta);
				}
			}
		} else if (-delta % 4f == 0f) {
			lr_CircleL.material.color = color_High;
			lr_CircleR.material.color = color_High;
			if (isShow) {
				TiShiFour(delta);
			}
		} else {
			lr_CircleL.material.color = color_High;
			lr_CircleR.material.color = color_Low;
			if (isShow) {
				TiShiFive(delta);
			}
		}
		while (true) {
			yield return new WaitForEndOfFrame();
			time += Time.deltaTime * speed_Wave;
			radius_L = time - delta;
			// Scales below 0.1 are skipped, so each circle stays at zero scale until its radius
			// first reaches 0.1. For example, delta 4 with speed 10 gives a right radius of 10 and
			// a left radius of 6 after one second.
			if (radius_L >= 0.1f) {
				lr_CircleL.transform.localScale = new Vector3(radius_L, 1f, radius_L);
			}
			if (time >= 0.1f) {
				lr_CircleR.transform.localScale = new Vector3(time, 1f, time);
			}
			if (radius_L > 80f || time > 80f) {
				break;
			}
		}
		ct_Circle = StartCoroutine(Animation_Circle(delta, false));
	}
	/// <summary>
	/// Activates go after time seconds.
	/// </summary>
	IEnumerator ShowAnotherCircle(GameObject go, float time) {
		yield return new WaitForSeconds(time);
		go.SetActive(true);
	}
	/// <summary>
	/// Adds a double-size ring under go_CircleB and uses Invoke to schedule InvokeCirle after
	/// deltaRadius / speed_Wave seconds, the time a front takes to cover the path difference.
	/// </summary>
	public void UI_CreateBigCircle() {
		GameObject go = Instantiate(prefab_Circle);
		go.transform.SetParent(go_CircleB);
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one * 2f;
		Invoke("InvokeCirle", deltaRadius / speed_Wave);
	}
	void CreateSmallCircle() {
		GameObject go = Instantiate(prefab_Circle);
		go.transform.SetParent(go_CircleA);
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one * 2f;
	}
	/// <summary>
	/// Destroys children in reverse so the indices stay valid during the loop.
	/// </summary>
	public void UI_CleraCircle() {
		for (int i = go_CircleA.childCount - 1; i >= 0; i--) {
			Destroy(go_CircleA.GetChild(i).gameObject);
		}
		for (int i = go_CircleB.childCount - 1; i >= 0; i--) {
			Destroy(go_CircleB.GetChild(i).gameObject);
		}
	}
	/// <summary>
	/// Indices 0 and 1 toggle source A's high and low rings, and 2 and 3 toggle source B's. A ring
	/// type can only be turned off while the other type of the same source is on, so each source
	/// always keeps at least one.
	/// </summary>
	public void UI_ChooseShow(int index) {
		switch (index) {
			case 0:
			if (state_CircleA[0] == 0) {
				state_CircleA[0] = 1;
				button_LeftHigh.transform.GetChild(0).gameObject.SetActive(true);
				button_LeftHighVR.transform.GetChild(0).gameObject.SetActive(true);
			} else if (state_CircleA[1] > 0) {
				state_CircleA[0] = 0;
				button_LeftHigh.transform.GetChild(0).gameObject.SetActive(false);
				button_LeftHighVR.transform.GetChild(0).gameObject.SetActive(false);
			}
			break;
			case 1:
			if (state_CircleA[1] == 0) {
				state_CircleA[1] = 1;
				button_LeftLow.transform.GetChild(0).gameObject.SetActive(true);
				button_LeftLowVR.transform.GetChild(0).gameObject.SetActive(true);
			} else if (state_CircleA[0] > 0) {
				state_CircleA[1] = 0;
				button_LeftLow.transform.GetChild(0).gameObject.SetActive(false);
				button_LeftLowVR.transform.GetChild(0).gameObject.SetActive(false);
			}
			break;
			case 2:
			if (state_CircleB[0] == 0) {
				state_CircleB[0] = 1;
				button_RightHigh.transform.GetChild(0).gameObject.SetActive(true);
				button_RightHighVR.transform.GetChild(0).gameObject.SetActive(true);
			} else if (state_CircleB[1] > 0) {
				state_CircleB[0] = 0;
				button_RightHigh.transform.GetChild(0).gameObject.SetActive(false);
				button_RightHighVR.transform.GetChild(0).gameObject.SetActive(false);
			}
			break;
			case 3:
			if (state_CircleB[1] == 0) {
				state_CircleB[1] = 1;
				button_RightLow.transform.GetChild(0).gameObject.SetActive(true);
				button_RightLowVR.transform.GetChild(0).gameObject.SetActive(true);
			} else if (state_CircleB[0] > 0) {
				state_CircleB[1] = 0;
				button_RightLow.transform.GetChild(0).gameObject.SetActive(false);
				button_RightLowVR.transform.GetChild(0).gameObject.SetActive(false);
			}
			break;
		}
	}
	/// <summary>
	/// Pauses or resumes every spawned ring by setting its animator's Speed parameter to 0 or 1,
	/// and stops or restarts further spawning.
	/// </summary>
	public void UI_StopAndPlay() {
		if (isMoving_ShiYiTu) {
			for (int i = 0; i < go_CircleA_All.childCount; i++) {
				go_CircleA_All.GetChild(i).GetComponent<Animator>().SetFloat("Speed", 0f);
			}
			for (int i = 0; i < go_CircleB_All.childCount; i++) {
				go_CircleB_All.GetChild(i).GetComponent<Animator>().SetFloat("Speed", 0f);
			}
			isMoving_ShiYiTu = false;
			button_Stop.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["开始&停止"];
			button_StopVR.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["开始&停止"];
		} else {
			for (int i = 0; i < go_CircleA_All.childCount; i++) {
				go_CircleA_All.GetChild(i).GetComponent<Animator>().SetFloat("Speed", 1f);
			}
			for (int i = 0; i < go_CircleB_All.childCount; i++) {
				go_CircleB_All.GetChild(i).GetComponent<Animator>().SetFloat("Speed", 1f);
			}
			isMoving_ShiYiTu = true;
			button_Stop.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["开始&停止"];
			button_StopVR.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["开始&停止"];
		}
	}
	public void UI_KaiGuan() {
		if (isChangingUI) {
			return;
		}
		// The float slider value is truncated, so any value below 1 counts as off.
		SetKaiGuan((int)slider_KaiGuan.value);
	}
	public void UI_KaiGuanVR() {
		if (isChangingUI) {
			return;
		}
		SetKaiGuan((int)slider_KaiGuanVR.value);
	}
	/// <summary>
	/// Values of 0 or less switch off: the helpers are hidden, the circle coroutine is stopped,
	/// hints are cleared and deltaRadius is reset to 100. Any other value switches on and shows the
	/// helpers. Both sliders are set to match in either case.
	/// </summary>
	void SetKaiGuan(int value) {
		if (value <= 0) {
			isOn_KaiGuan = false;
			go_KaiGuan.transform.localEulerAngles = new Vector3(0f, -90f, -15f);
			go_LineRenderers.SetActive(false);
			go_WorldCanvas.SetActive(false);
			panel_ShiYiTu.gameObject.SetActive(false);
			panel_ShiYiTuVR.gameObject.SetActive(false);
			if (go_CircleA.childCount > 0) {
				go_CircleA.GetChild(0).gameObject.SetActive(false);
			}
			if (go_CircleB.childCount > 0) {
				go_CircleB.GetChild(0).gameObject.SetActive(false);
			}
			lr_CircleL.gameObject.SetActive(false);
			lr_CircleR.gameObject.SetActive(false);
			if (ct_Circle != null) {
				StopCoroutine(ct_Circle);
			}
			TiShiCtrl.instance.TiShiSetFalse();
			deltaRadius = 100f;
			isChangingUI = true;
			slider_KaiGuan.value = 0f;
			slider_KaiGuanVR.value = 0f;
			isChangingUI = false;
		} else {
			isOn_KaiGuan = true;
			go_KaiGuan.transform.localEulerAngles = new Vector3(0f, -90f, 15f);
			go_LineRenderers.SetActive(true);
			go_WorldCanvas.SetActive(true);
			panel_ShiYiTu.gameObject.SetActive(true);
			panel_ShiYiTuVR.gameObject.SetActive(true);
			if (step == Step.step1) {
				StartStep2();
			}
			isChangingUI = true;
			slider_KaiGuan.value = 1f;
			slider_KaiGuanVR.value = 1f;
			isChangingUI = false;
		}
	}
	/// <summary>
	/// Toggles the objects in go_ShowHide. Hiding also stops the path-difference circles, hides the
	/// rings under go_CircleA and go_CircleB, and resets deltaRadius.
	/// </summary>
	public void UI_ShowHide() {
		if (doesShow) {
			doesShow = false;
			for (int i = 0; i < go_ShowHide.Length; i++) {
				go_ShowHide[i].SetActive(false);
			}
			button_ShowHide.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["显示"];
			button_ShowHideVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["显示"];
			lr_CircleL.gameObject.SetActive(false);
			lr_CircleR.gameObject.SetActive(false);
			if (ct_Circle != null) {
				StopCoroutine(ct_Circle);
			}
			TiShiCtrl.instance.TiShiSetFalse();
			for (int i = 0; i < go_CircleA.childCount; i++) {
				go_CircleA.GetChild(i).gameObject.SetActive(false);
			}
			for (int i = 0; i < go_CircleB.childCount; i++) {
				go_CircleB.GetChild(i).gameObject.SetActive(false);
			}
			deltaRadius = 100f;
		} else {
			doesShow = true;
			for (int i = 0; i < go_ShowHide.Length; i++) {
				go_ShowHide[i].SetActive(true);
			}
			button_ShowHide.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["隐藏"];
			button_ShowHideVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["隐藏"];
		}
	}
	#endregion
	#region ---其他步骤---
	/// <summary>
	/// Shows the step hint through TiShiCtrl and records the step.
	/// </summary>
	void StartStep1() {
		//---提示第一步---
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["操作说明"], Lab3D.languagesDic["Some tips"]);
		step = Step.step1;
	}
	void StartStep2() {
		//---提示第二步---
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["操作说明2"], Lab3D.languagesDic["Some tips2"]);
		step = Step.step2;
	}
	public void StartStep3() {
		//	---提示第三步---
		TiShiCtrl.instance.BuZhouMess("操作说明3", "");
		step = Step.step3;
	}
	void StartStep4() {
		//	---提示第四步---
		TiShiCtrl.instance.BuZhouMess("操作说明4", "");
		step = Step.step4;
	}
	void StartStep5() {
		//---提示第五步---
		TiShiCtrl.instance.BuZhouMess("操作说明5", "");
		step = Step.step5;
	}
	public enum Step {
		step1,
		step2,
		step3,
		step4,
		step5
	}
	#endregion
	#region ---画辅助线---
	/// <summary>
	/// Editor menu tool that draws guide curves for the path difference in deltaRadiusLine. Each
	/// options row is {path difference, first radius, number of radii, extra mirrored points}; only
	/// a row matching deltaRadiusLine is used, and if no row matches nothing is drawn.
	/// </summary>
	[ContextMenu("设置辅助线")]
	void SetLineRenderer() {
		int[,] options = { { 2, 5, 76, 15 }, { 4, 4, 80, 16 },
			{ 6, 3, 88, 18 }, { 8, 2, 69, 22 }, { 10, 1, 54, 33 }
		};
		Vector3 center = new Vector3(posA.x, 0, posA.y),
		center_B = new Vector3(posB.x, 0,
		posB.y);
		float h, radius_B, j = 0f, k = 0f, l = 0f;
		Vector3 point = Vector3.zero;
		for (int i = 0; i < 5; i++) {
			if (options[i, 0] != (int)deltaRadiusLine) {
				continue;
			}
			Vector3[] pos = new Vector3[options[i, 2]];
			Vector3[] poss = new Vector3[options[i, 2] + options[i, 3]];
			Vector3[] poss_Outside = new Vector3[2 * options[i, 2] - 1];
			for (int o = options[i, 1]; o <= options[i, 1] + options[i, 2] - 1; o++) {
				h = o;
				radius_B = h + deltaRadiusLine;
				j = 0f;
				k = 180f;
				// Bisection on the angle from 0 to 180 degrees for the point on the circle of
				// radius h around A whose distance to B equals h plus the path difference; halving
				// 180 to below 0.001 takes 18 steps.
				while (k - j >= 0.001f) {
					l = (k + j) * 0.5f;
					point = center + h * new Vector3(Mathf.Cos(l * Mathf.Deg2Rad), 0f, Mathf.Sin(l * Mathf.Deg2Rad));
					if (Vector3.Distance(point, center_B) >= radius_B) {
						k = l;
					} else {
						j = l;
					}
				}
				l = (j + k) * 0.5f;
				// Rows 10 and 8 get fixed angle offsets of 3 and 1 degrees after the search.
				if (options[i, 0] == 10) {
					l += 3f;
				} else if (options[i, 0] == 8) {
					l++;
				}
				point = center + h * new Vector3(Mathf.Cos(l * Mathf.Deg2Rad), 0f, Mathf.Sin(l * Mathf.Deg2Rad));
				pos[o - options[i, 1]] = go_Mesh.transform.TransformPoint(new Vector3(point.x, 2f, point.z));
			}
			// The inner points are stored in reverse, then the first extra points are repeated
			// with z reflected as -0.36 - z, a mirror about z = -0.18; row {2,5,76,15} yields 91
			// points.
			for (int p = 0; p < poss.Length; p++) {
				if (p < pos.Length) {
					poss[p] = pos[pos.Length - 1 - p];
				} else {
					poss[p] = pos[p + 1 - pos.Length];
					poss[p].z = -0.36f - poss[p].z;
				}
			}
			lr_Left.SetVertexCount(poss.Length);
			lr_Left.SetPositions(poss);
			// The right curve is the left curve mirrored in x.
			for (int q = 0; q < poss.Length; q++) {
				poss[q].x = -poss[q].x;
			}
			lr_Right.SetVertexCount(poss.Length);
			lr_Right.SetPositions(poss);
			// The outer line holds 2*count-1 points at y -8.5: first the reversed list, then the
			// earlier entries mirrored in z, so the middle point is not repeated.
			for (int r = 0; r < poss_Outside.Length; r++) {
				if (r < pos.Length) {
					poss_Outside[r] = pos[pos.Length - 1 - r];
					poss_Outside[r].y = -8.5f;
				} else {
					poss_Outside[r] = poss_Outside[poss_Outside.Length - 1 - r];
					poss_Outside[r].y = -8.5f;
					poss_Outside[r].z = -0.36f - poss_Outside[r].z;
				}
			}
			lr_Left_Outside.SetVertexCount(poss_Outside.Length);
			lr_Left_Outside.SetPositions(poss_Outside);
			for (int s = 0; s < poss_Outside.Length; s++) {
				poss_Outside[s].x = -poss_Outside[s].x;
			}
			lr_Right_Outside.SetVertexCount(poss_Outside.Length);
			lr_Right_Outside.SetPositions(poss_Outside);
			return;
		}
	}
	/// <summary>
	/// Editor menu tool that draws a hyperbola from the source separation and the distance
	/// difference deltaRadiusLine: x²/a² - z²/b² = 1 is solved for x and shifted to centre (50,
	/// 20).
	/// </summary>
	[ContextMenu("画双曲线")]
	void SetLineRenderer_New() {
		Vector3[] poss = new Vector3[segment_SQ + 1];
		float a = deltaRadiusLine / 2f;
		float a_SQ = a * a;
		float c = (posB.x - posA.x) / 2f;
		// b² must be positive, so the path difference must be smaller than the source separation.
		// Example: deltaRadiusLine 4 with sources at x 40 and 60 gives a = 2, c = 10 and b² = 96,
		// and at z = 20 the curve lies at x = 52.
		float b_SQ = c * c - a_SQ;
		float k_SQ = a_SQ / b_SQ;
		// maxY_SQ, the end of the z range, is chosen by the path difference.
		if (deltaRadiusLine == 10f) {
			maxY_SQ = 53f;
		} else if (deltaRadiusLine == 8f) {
			maxY_SQ = 75.72f;
		} else {
			maxY_SQ = 100f;
		}
		float cutLength = (maxY_SQ - minY_SQ) / segment_SQ;
		for (int i = 0; i < poss.Length; i++) {
			poss[i].y = 2f;
			poss[i].z = minY_SQ + i * cutLength;
			poss[i].x = Mathf.Sqrt(a_SQ + k_SQ * (poss[i].z - 20f) * (poss[i].z - 20f)) + 50f;
		}
		lr_Right.SetVertexCount(poss.Length);
		lr_Right.SetPositions(poss);
		for (int i = 0; i < poss.Length; i++) {
			// The left branch mirrors the right one about x = 50.
			poss[i].x = 100f - poss[i].x;
		}
		lr_Left.SetVertexCount(poss.Length);
		lr_Left.SetPositions(poss);
	}
	#endregion
	static void TiShiOne() {
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["请调节超声驱动器显示的当前波长与图中绿色圆圈相吻合"], 2 * 60f);
	}
	void TiShiTwo(float delta) {
		TiShiCtrl.instance.TiShiMess(string.Format(
			"是此时，观察到干涉现象。当光程差为0时，两波源A、B到达任意点的距离相同，因此会同步放大横纵坐标的一段，可以验证=0.0λ；同理，当光程差为0.5波长时，可以演示任意点的光程差==0.5λ",
		delta / length_Wave), 2 * 60f);
	}
	void TiShiThree(float delta) {
		TiShiCtrl.instance.TiShiMess(string.Format(
			"从第一个明文档到第二个明文档，移动改变距离约1cm，代表光程差=波长左右的转变，继续同法操作可以观察到更多内容。注意在光程差=0.2波长时，会出现一瞬间的衍射现象，这是因为10个二极管中某些二极管会先熄灭导致理论不达标所致",
		delta / length_Wave), 2 * 60f);
	}
	void TiShiFour(float delta) {
		TiShiCtrl.instance.TiShiMess(string.Format(
			"请元成的空格全部填写，光程差填写范围为-0.5到0.5之间，填写时注意方向",
		-delta / length_Wave), 2 * 60f);
	}
	void TiShiFive(float delta) {
		TiShiCtrl.instance.TiShiMess(string.Format(
			"请复原一开始的状态，手动关闭显示，使表格自动显示",
		-delta / length_Wave), 2 * 60f);
	}
	/// <summary>
	/// Lookup table of sqrt(i² + j²) for 0 ≤ j ≤ i ≤ segment, with each unordered pair stored once.
	/// </summary>
	struct Distance {//存储所有两个坐标之间的距离差
		float[][] dis;
		/// <summary>
		/// Scratch values for GetDistance; they carry nothing between calls.
		/// </summary>
		int max, min;
		public void Init(int segment) {
			dis = new float[segment + 1][];
			for (int i = 0; i < dis.Length; i++) {
				dis[i] = new float[i + 1];
				for (int j = 0; j < dis[i].Length; j++) {
					dis[i][j] = Mathf.Sqrt(i * i + j * j);
				}
			}
		}
		public float GetDistance(int i, int j) {
			// Sign and order are normalised so any pair maps into the triangle; (3, -4) reads
			// dis[4][3] = 5. Absolute values above segment fall outside the table.
			i = Mathf.Abs(i);
			j = Mathf.Abs(j);
			if (i < j) {
				max = j;
				min = i;
			} else {
				max = i;
				min = j;
			}
			return dis[max][min];
		}
	}

	#region ---画圆圈线---
	/// <summary>
	/// Builds a closed circle of radius radius_Circle from segment_Circle+1 points, the last
	/// landing on the first (36 segments step by 10 degrees). Both circle renderers get these
	/// points, and Animation_Circle later scales them.
	/// </summary>
	[ContextMenu("LineRenderer_Circle")]
	public void DrawLineRenderer_Circle() {
		Vector3[] poss = new Vector3[segment_Circle + 1];
		Vector3 pos = Vector3.zero;
		float angle;
		int i;
		angle = 360f / segment_Circle;
		for (i = 0; i < poss.Length; i++) {
			pos.x = radius_Circle * Mathf.Cos(i * angle * Mathf.Deg2Rad);
			pos.z = radius_Circle * Mathf.Sin(
			i * angle * Mathf.Deg2Rad);
			poss[i] = pos;
		}
		lr_CircleL.SetVertexCount(poss.Length);
		lr_CircleL.SetPositions(poss);
		lr_CircleR.SetVertexCount(poss.Length);
		lr_CircleR.SetPositions(poss);
	}
	#endregion
	#region ---Scene---
	/// <summary>
	/// Reloads this scene by name, so Start runs again.
	/// </summary>
	void RestartScene() {
		SceneManager.LoadScene("phy_gao_085");
	}
	#endregion
	public void OnApplicationQuit() {
	}
	[System.Serializable]
	public struct int2 {//二维整型向量
		public int x, y;
	}
}
