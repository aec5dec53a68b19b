/*
 * Runs a two-pendulum experiment in which each metal sphere hangs from a line cylinder and is
 * released under gravity. Dragging either sphere's look proxy poses both lines together. Update
 * reads Lab3D.mouseState: while it is 1 and a proxy is on layer ReleaseOne, physics is halted and
 * the proxies and cylinders are posed. On the first frame it reads 0, the proxies snap back to the
 * spheres and return to layer Release. The start buttons then turn gravity on and set the curve
 * panel's record state, while the record buttons toggle the time counter that Update advances.
 * CheckIsStart runs before the first pose or release, disabling the phy_gao_DianXueVRMove
 * component and putting its objects back at their stored poses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_076 : MonoBehaviour {
	public GameObject LineCylinderOne;
	public GameObject LineCylinderTwo;
	public GameObject JinShuSphereOne;
	public GameObject JinShuSphereTwo;
	public GameObject JinShuSphereOneLook;
	public GameObject JinShuSphereTwoLook;

	private float PerAngle = 1f;
	private bool ReleaseJinShuSphere = false;
	public Rigidbody JinShuSphereOneRigid;
	public Rigidbody JinShuSphereTwoRigid;
	private float RecordReleaseSphereOneZ = 0f;

	/// <summary>
	/// Seconds of recording, advanced by Time.deltaTime in Update only while IsRecordTB is true,
	/// and set back to 0 by ClearTB.
	/// </summary>
	public float DataTime = 0;//记录时间
	int DataNum = 0;

	public phy_gao_076_PanelCurveObject_S panelSetting;
	public bool IsRecordTB = false;
	public Text RecordBtnText;
	private Canvas CanvasTB;
	private GraphicRaycaster CanvasTB_GraphicRaycaster;
	private WorldCanvasRaycast CanvasTB_WorldCanvasRaycast;

	public GameObject PanelSizeControl1;
	public GameObject PanelSizeControl2;
	public GameObject PanelSizeControl3;
	public GameObject PanelSizeControl4;
	public GameObject PanelSizeControl5;
	public GameObject PanelSizeControl6;
	public GameObject PanelSizeControl7;
	public GameObject PanelSizeControl8;
	/// <summary>
	/// Set on every frame the mouse state is 1, so the release branch in Update runs once, on the
	/// first frame the state reads 0.
	/// </summary>
	bool IsFirstFrameUp = false;

	public phy_gao_DianXueVRMove _DianXueVRMove;
	/// <summary>
	/// Becomes true in CheckIsStart and is not cleared in this class, so after the first drag or
	/// start button press, later calls to CheckIsStart are skipped.
	/// </summary>
	public bool IsStart;

	public RectTransform tuXiang;
	public Text restartText;
	public Text vrrestartText;
	public Text tuTitle;
	public Text tudeleteTx;
	public Text releaseTongBtnTx;
	public Text vrreleaseTongBtnTx;
	public Text release1BtnTx;
	public Text vrrelease1BtnTx;
	public Text release2BtnTx;
	public Text vrrelease2BtnTx;
	public Text resetBtnTx;
	public Text vrresetBtnTx;
	public TextMesh ball1Tx;
	public TextMesh ball2Tx;

	/// <summary>
	/// Must run before Start builds the curves, because each curve takes its display name from
	/// ball1Tx or ball2Tx.
	/// </summary>
	public void ChangeLanguage()
	{
		restartText.text = Lab3D.languagesDic["ResumeTraining"];
		vrrestartText.text = Lab3D.languagesDic["ResumeTraining"];
		RecordBtnText.text = Lab3D.languagesDic["Tracking"];
		tudeleteTx.text = Lab3D.languagesDic["ElementDel"];
		tuTitle.text = Lab3D.languagesDic["TuTitle"];
		releaseTongBtnTx.text = Lab3D.languagesDic["SimultaneousRelease"];
		vrreleaseTongBtnTx.text = Lab3D.languagesDic["SimultaneousRelease"];
		release1BtnTx.text = Lab3D.languagesDic["StartMove"];
		vrrelease1BtnTx.text = Lab3D.languagesDic["StartMove"];
		release2BtnTx.text = Lab3D.languagesDic["StartMove"];
		vrrelease2BtnTx.text = Lab3D.languagesDic["StartMove"];
		resetBtnTx.text = Lab3D.languagesDic["RecoverExperiment"];
		vrresetBtnTx.text = Lab3D.languagesDic["RecoverExperiment"];
		ball1Tx.text = Lab3D.languagesDic["CubeA"];
		ball2Tx.text = Lab3D.languagesDic["CubeB"];
	}

	void Start () {
		ChangeLanguage();
		Lab3D.labScene.initCameraPosition1 = new Vector3(-0.048f, 0.8f, -1.38f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.048f, 0.5f, 0f);
		Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f);
		// The camera pose and background colour are stored on Lab3D.labScene before iniTCamrea is
		// called with the scene camera and index 1.
		Lab3D.labScene.iniTCamrea(GameObject.Find("SceneCamera").GetComponent<Camera>(), 1);
		Lab3D.currentSceneName = "phy_gao_076";
		Lab3D.currentSceneTitleName = "PHY_GAO_76_YT";
		Lab3D.currentSceneNotesName = "PHY_WUSHOU_9_YT";
		Lab3D.titleNamePY = "phy_gao_076";

		JinShuSphereOneRigid = JinShuSphereOne.GetComponent<Rigidbody>();
		JinShuSphereTwoRigid = JinShuSphereTwo.GetComponent<Rigidbody>();
		BuZhouYi();

		CanvasTB = GameObject.Find("Canvas").transform.GetComponent<Canvas>();
		CanvasTB_GraphicRaycaster = CanvasTB.GetComponent<GraphicRaycaster>();
		CanvasTB_WorldCanvasRaycast = CanvasTB.GetComponent<WorldCanvasRaycast>();
		_DianXueVRMove = GetComponent<phy_gao_DianXueVRMove>();
		// Curve panel scales: both pixel scales are 20, the X scale is 1 and the Y scale is 0.05.
		panelSetting.labObjCurve.fScalePixelX = 20;
		panelSetting.labObjCurve.fScalePixelY = 20;
		panelSetting.labObjCurve.fScaleX = 1;
		panelSetting.labObjCurve.fScaleY = 0.05f;
		// Adds two curves, each named from the already translated sphere label: index 0 is sphere
		// one, drawn green, and index 1 is sphere two, drawn red.
		for (int i = 0; i < 2; i++)
		{
			panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
			panelSetting.labObjCurve.curves[i].strShowName = i == 0 ? ball1Tx.text : ball2Tx.text;
			panelSetting.labObjCurve.curves[i].strDataSourceType = "时间";
			panelSetting.labObjCurve.curves[i].strNameX = "Time";
			panelSetting.labObjCurve.curves[i].strDrawType = "TableBL";
			panelSetting.labObjCurve.curves[i].colFront = i == 0 ? new Color(0, 1, 0) : new Color(1, 0, 0);
			panelSetting.labObjCurve.curves[i].isShow = true;
		}
	}
	private IEnumerator ChangeViewPos()
	{
		yield return new WaitForSeconds(0.1f);
	}
	void Update () {
		if (Lab3D.mouseState == 1)
		{
			// Sphere one's proxy is on ReleaseOne: any swing is halted, then sphere two's proxy is
			// pulled along and both lines are aimed.
			if (JinShuSphereOneLook.layer == LayerMask.NameToLayer("ReleaseOne"))
			{
				if (IsStart == false)
					CheckIsStart();
				// If either sphere still has gravity, both stop falling and rotation is frozen on
				// the spheres and lines. The proxies restart from the spheres' current positions,
				// and ReleaseJinShuSphere is cleared so StartBtn can release again.
				if (JinShuSphereOneRigid.useGravity == true || JinShuSphereTwoRigid.useGravity == true)
				{
					JinShuSphereOneRigid.useGravity = false;
					JinShuSphereTwoRigid.useGravity = false;
					JinShuSphereOneRigid.freezeRotation = true;
					JinShuSphereTwoRigid.freezeRotation = true;
					LineCylinderOne.GetComponent<Rigidbody>().freezeRotation = true;
					LineCylinderTwo.GetComponent<Rigidbody>().freezeRotation = true;
					JinShuSphereOneLook.transform.position = JinShuSphereOne.transform.position;
					JinShuSphereTwoLook.transform.position = JinShuSphereTwo.transform.position;
					ReleaseJinShuSphere = false;
				}
				// Sphere two's proxy copies sphere one's x and y but keeps its own z, so the two
				// proxies stay at the same height side by side.
				JinShuSphereTwoLook.transform.position = new Vector3(JinShuSphereOneLook.transform.position.x, JinShuSphereOneLook.transform.position.y, JinShuSphereTwoLook.transform.position.z);
				// Setting up to the vector from the proxy to the cylinder makes the cylinder's
				// down axis point at the proxy, so the line swings towards the dragged position.
				LineCylinderOne.transform.up = LineCylinderOne.transform.position - JinShuSphereOneLook.transform.position;
				LineCylinderTwo.transform.up = LineCylinderTwo.transform.position - JinShuSphereTwoLook.transform.position;
			}
			// Mirror of the block above with the roles swapped; if both proxies are on ReleaseOne,
			// both blocks run in this order and this one wins.
			if (JinShuSphereTwoLook.layer == LayerMask.NameToLayer("ReleaseOne"))
			{
				if (IsStart == false)
					CheckIsStart();
				if (JinShuSphereOneRigid.useGravity == true || JinShuSphereTwoRigid.useGravity == true)
				{
					JinShuSphereOneRigid.useGravity = false;
					JinShuSphereTwoRigid.useGravity = false;
					JinShuSphereOneRigid.freezeRotation = true;
					JinShuSphereTwoRigid.freezeRotation = true;
					LineCylinderOne.GetComponent<Rigidbody>().freezeRotation = true;
					LineCylinderTwo.GetComponent<Rigidbody>().freezeRotation = true;
					JinShuSphereOneLook.transform.position = JinShuSphereOne.transform.position;
					JinShuSphereTwoLook.transform.position = JinShuSphereTwo.transform.position;
					ReleaseJinShuSphere = false;
				}
				JinShuSphereOneLook.transform.position = new Vector3(JinShuSphereTwoLook.transform.position.x, JinShuSphereTwoLook.transform.position.y, JinShuSphereOneLook.transform.position.z);
				LineCylinderOne.transform.up = LineCylinderOne.transform.position - JinShuSphereOneLook.transform.position;
				LineCylinderTwo.transform.up = LineCylinderTwo.transform.position - JinShuSphereTwoLook.transform.position;
			}
			IsFirstFrameUp = true;
		}
		else if (Lab3D.mouseState == 0 && IsFirstFrameUp == true)
		{
			// The proxies jump back to the spheres and leave layer ReleaseOne, so posing stops
			// until a proxy is put on that layer again.
			IsFirstFrameUp = false;
			JinShuSphereOneLook.transform.position = JinShuSphereOne.transform.position;
			JinShuSphereTwoLook.transform.position = JinShuSphereTwo.transform.position;
			JinShuSphereOneLook.layer = LayerMask.NameToLayer("Release");
			JinShuSphereTwoLook.layer = LayerMask.NameToLayer("Release");
		}

		if (IsRecordTB == true)
			DataTime += Time.deltaTime;

		// Everything below runs only in VR.
		if (!CameraMain_S.IsVR)
			return;

		// While IsChange is true, the canvas is moved into world space every frame at a fixed spot
		// with scale 0.0035. Input switches from GraphicRaycaster to WorldCanvasRaycast.
		if (CameraMain_S.IsChange == true)
		{
			CanvasTB.renderMode = RenderMode.WorldSpace;
			CanvasTB.transform.position = new Vector3(0f, 0.781f, 0.584f);
			CanvasTB.transform.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
			CanvasTB_GraphicRaycaster.enabled = false;
			CanvasTB_WorldCanvasRaycast.enabled = true;
			// PanelSizeControl1's active state stands for all eight panels, so they are hidden
			// together here and shown together in the else branch.
			if (PanelSizeControl1.activeSelf == true)
			{
				PanelSizeControl1.SetActive(false);
				PanelSizeControl2.SetActive(false);
				PanelSizeControl3.SetActive(false);
				PanelSizeControl4.SetActive(false);
				PanelSizeControl5.SetActive(false);
				PanelSizeControl6.SetActive(false);
				PanelSizeControl7.SetActive(false);
				PanelSizeControl8.SetActive(false);
			}
		}
		else
		{
			CanvasTB_GraphicRaycaster.enabled = true;
			CanvasTB_WorldCanvasRaycast.enabled = false;
			if (PanelSizeControl1.activeSelf == false)
			{
				PanelSizeControl1.SetActive(true);
				PanelSizeControl2.SetActive(true);
				PanelSizeControl3.SetActive(true);
				PanelSizeControl4.SetActive(true);
				PanelSizeControl5.SetActive(true);
				PanelSizeControl6.SetActive(true);
				PanelSizeControl7.SetActive(true);
				PanelSizeControl8.SetActive(true);
			}
		}
	}

	/// <summary>
	/// A cylinder whose local z angle is exactly 0 counts as hanging straight, and then nothing is
	/// released. After ReleaseBtn zeroes both lines, this returns early until a line is posed
	/// again.
	/// </summary>
	public void StartBtn()
	{
		if (LineCylinderOne.transform.localEulerAngles.z == 0f)
			return;
		if (LineCylinderTwo.transform.localEulerAngles.z == 0f)
			return;
		if (IsStart == false)
			CheckIsStart();
		// ReleaseJinShuSphere blocks a second release. StartBtnOne and StartBtnTwo also set it, so
		// after either of those, StartBtn does nothing until a drag or ReleaseBtn clears it.
		if (ReleaseJinShuSphere == false)
		{
			JinShuSphereOneRigid.freezeRotation = false;
			JinShuSphereTwoRigid.freezeRotation = false;
			LineCylinderOne.GetComponent<Rigidbody>().freezeRotation = false;
			LineCylinderTwo.GetComponent<Rigidbody>().freezeRotation = false;
			JinShuSphereOneRigid.useGravity = true;
			JinShuSphereTwoRigid.useGravity = true;
			ReleaseJinShuSphere = true;
			// Record state 1 is handed to the curve panel at release; only this combined release
			// passes on the step two message.
			panelSetting.labObjCurve.iRecordState = 1;
			BuZhouEr();
		}
	}
	/// <summary>
	/// Releases sphere one alone; the check on its useGravity makes a second press do nothing while
	/// it swings.
	/// </summary>
	public void StartBtnOne()
	{
		if (LineCylinderOne.transform.localEulerAngles.z == 0f)
			return;
		if (IsStart == false)
			CheckIsStart();
		if (JinShuSphereOneRigid.useGravity == false)
		{
			JinShuSphereOneRigid.freezeRotation = false;
			LineCylinderOne.GetComponent<Rigidbody>().freezeRotation = false;
			JinShuSphereOneRigid.useGravity = true;
			ReleaseJinShuSphere = true;
			panelSetting.labObjCurve.iRecordState = 1;
		}
	}
	/// <summary>
	/// Same as StartBtnOne, for sphere two and its line.
	/// </summary>
	public void StartBtnTwo()
	{
		if (LineCylinderTwo.transform.localEulerAngles.z == 0f)
			return;
		if (IsStart == false)
			CheckIsStart();
		if (JinShuSphereTwoRigid.useGravity == false)
		{
			JinShuSphereTwoRigid.freezeRotation = false;
			LineCylinderTwo.GetComponent<Rigidbody>().freezeRotation = false;
			JinShuSphereTwoRigid.useGravity = true;
			ReleaseJinShuSphere = true;
			panelSetting.labObjCurve.iRecordState = 1;
		}
	}
	/// <summary>
	/// Stops both spheres, zeroes the local rotations of the lines and spheres, and puts the
	/// proxies back on the spheres. The zero z angles then make the start buttons return early.
	/// </summary>
	public void ReleaseBtn()
	{
		JinShuSphereOneRigid.useGravity = false;
		JinShuSphereTwoRigid.useGravity = false;
		JinShuSphereOneRigid.freezeRotation = true;
		JinShuSphereTwoRigid.freezeRotation = true;
		LineCylinderOne.GetComponent<Rigidbody>().freezeRotation = true;
		LineCylinderTwo.GetComponent<Rigidbody>().freezeRotation = true;
		LineCylinderOne.transform.localEulerAngles = Vector3.zero;
		LineCylinderTwo.transform.localEulerAngles = Vector3.zero;
		JinShuSphereOne.transform.localEulerAngles = Vector3.zero;
		JinShuSphereTwo.transform.localEulerAngles = Vector3.zero;
		JinShuSphereOneLook.transform.position = JinShuSphereOne.transform.position;
		JinShuSphereTwoLook.transform.position = JinShuSphereTwo.transform.position;
		ReleaseJinShuSphere = false;
	}
	/// <summary>
	/// Toggles recording and sets the button label to the action the next press will perform.
	/// </summary>
	public void RecordBtn()
	{
		if (IsRecordTB == true)
		{
			IsRecordTB = false;
			RecordBtnText.text = Lab3D.languagesDic["Tracking"];
		}
		else
		{
			IsRecordTB = true;
			RecordBtnText.text = Lab3D.languagesDic["Stop"];
		}
	}
	/// <summary>
	/// Calls the panel's clear handler, stops recording and restarts the time counter at 0.
	/// </summary>
	public void ClearTB()
	{
		panelSetting.OnButtonClearClick();
		IsRecordTB = false;
		RecordBtnText.text = Lab3D.languagesDic["Tracking"];
		DataTime = 0f;
	}
	public void CheckIsStart()
	{
		IsStart = true;
		_DianXueVRMove.enabled = false;
		// The first object's Player tag decides for all of them. Each object is untagged and moved
		// to the position and rotation stored in the component's reset lists, which
		// phy_gao_DianXueVRMove.ResetValue fills. Each control handle is then placed on its
		// follower, and Lab3D.UpdatePlayerAndPlayerControl is called.
		if (_DianXueVRMove.moveObjs[0].moveTra.tag == "Player")
		{
			for (int a = 0; a < _DianXueVRMove.moveObjs.Length; a++)
			{
				//不能点击
				_DianXueVRMove.moveObjs[a].moveTra.tag = "Untagged";
				_DianXueVRMove.moveObjs[a].moveTra.position = _DianXueVRMove.resetPosList[a];
				_DianXueVRMove.moveObjs[a].moveTra.rotation = _DianXueVRMove.resetRotList[a];
				for (int b = 0; b < _DianXueVRMove.moveObjs[a].moveCp.Length; b++)
				{
					_DianXueVRMove.moveObjs[a].moveCp[b].position = _DianXueVRMove.moveObjs[a].moveFollow[b].position;
				}
			}
			Lab3D.UpdatePlayerAndPlayerControl();
		}
	}
	/// <summary>
	/// Passes the step one title and content to TiShiCtrl.BuZhouMess; called from Start.
	/// </summary>
	private static void BuZhouYi()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouYiTitle"], Lab3D.languagesDic["BuZhouYiContent"]);
	}
	/// <summary>
	/// Passes the step two title and content to TiShiCtrl.BuZhouMess; called only by StartBtn.
	/// </summary>
	private static void BuZhouEr()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouErTitle"], Lab3D.languagesDic["BuZhouErContent"]);
	}
}
