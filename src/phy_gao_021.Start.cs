/*
 * Sets up the experiment scene once, when the behaviour starts. Start configures view 1's camera,
 * background and scene names on the shared Lab3D state. It then looks up scene objects and UI
 * widgets by name or hierarchy path and caches them in fields of this partial class. It stores the
 * hand, car and paper tape starting positions so they can be restored later, sets the car speed,
 * randomizes the car mass and fixes the physics step. Finally it calls BuZhouYi and
 * ChangeLanguage.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public partial class phy_gao_021 : MonoBehaviour
{
	void Start()
	{
		Lab3D.labScene.initCameraPosition1 = new Vector3(0.731f, 0.357f, -1f);//设置视角1的初始位置

		//设置焦点位置
		Lab3D.labScene.initLookAtPosition1 = new Vector3(0.731f, 0.310f, 0f);

		Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 1);//设置实验背景色

		// The position, look-at point and background color above are assigned first, and only then
		// is view 1 applied to the main camera; the trailing 1 selects that view.
		Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);//设置视角1

		Lab3D.currentSceneName = "phy_gao_021";
		Lab3D.currentSceneTitleName = "phy_gao_021";
		Lab3D.currentSceneNotesName = "phy_gao_021";

		//注意：名字一定不能起错，否则会导致报告里面的图片不能正确保存
		Lab3D.titleNamePY = "夹子夹砖";

		GuiDao = GameObject.Find("GuiDao");
		Left = GameObject.Find("Left");
		LeftDir = GameObject.Find("LeftDir");
		Roll = GameObject.Find("Roll");
		hand = GameObject.Find("hand");
		Car = GameObject.Find("Car");

		CS = GameObject.Find("CS");
		MainCamera = GameObject.Find("Main Camera");

		CS_LineUp = GameObject.Find("CS").transform.Find("CS_Line/CS_LineUp").gameObject;
		CS_LineMid = GameObject.Find("CS").transform.Find("CS_Line/CS_LineMid").gameObject;
		CS_LineDown = GameObject.Find("CS").transform.Find("CS_Line/CS_LineDown").gameObject;

		LineUpCP000 = CS_LineUp.transform.Find("LineUpCP000").gameObject;
		CP0000 = Car.transform.Find("CP0000").gameObject;
		LineDownCP001 = CS_LineDown.transform.Find("LineDownCP001").gameObject;

		// GameObject.Find only returns active objects, so GoMa_20 has to be looked up before it is
		// deactivated; swapping these lines would leave GoMa_20Obj null.
		GoMa_20Obj = GameObject.Find("GoMa_20");
		GoMa_20.SetActive(false);
		GoMa_20Obj.SetActive(false);

		DaDianJiShiQi = GameObject.Find("DaDianJiShiQi");
		OnOff_Object015InTieJiaTai = DaDianJiShiQi.transform.Find("OnOff_Object015").gameObject;//开关
		Light_Sphere001InTieJiaTai = DaDianJiShiQi.transform.Find("Light_Sphere001").gameObject;//灯亮
		Point = DaDianJiShiQi.transform.Find("Point").gameObject;

		PaperTape = Car.transform.Find("PaperTape").gameObject;

		OpenSlider = GameObject.Find("Canvas1/Panel").transform.Find("Slider/Fill Area/Fill/Handle1").GetComponent<Slider>();//开关控制滑条
		OpenSliderVR = GameObject.Find("Canvas_VR/Panel").transform.Find("Slider/Fill Area/Fill/Handle1").GetComponent<Slider>();

		Background = GameObject.Find("Canvas1/Panel").transform.Find("Background").GetComponent<Image>();
		BackgroundVR = GameObject.Find("Canvas_VR/Panel").transform.Find("Background").GetComponent<Image>();

		Fill = GameObject.Find("Canvas1/Panel").transform.Find("Slider/Fill Area/Fill").GetComponent<Image>();
		FillVR = GameObject.Find("Canvas_VR/Panel").transform.Find("Slider/Fill Area/Fill").GetComponent<Image>();

		// Reading material gives this renderer its own material instance, and enabling the
		// emission keyword makes emission on that instance render.
		Light_Sphere001InTieJiaTai.transform.GetComponent<MeshRenderer>().material.EnableKeyword("_EMISSION");

		ShowBtnText = GameObject.Find("Canvas1/Panel").transform.Find("Button/Text").GetComponent<Text>();
		ShowBtnTextVR = GameObject.Find("Canvas_VR/Panel").transform.Find("Button/Text").GetComponent<Text>();

		CarRigid = Car.GetComponent<Rigidbody>();

		TheCarMassText = Car.transform.Find("TheCarMass").GetComponent<Text>();
		MidTextTheCarMass = GameObject.Find("Canvas1/Panel/PanelCurveObject").transform.Find("MidText/TheCarMass").GetComponent<Text>();

		// The reset position is local, while the start position is in world space; handDestPostion
		// keeps the hand's current world y and z and only sets x to 0.068.
		handResetPostion = hand.transform.localPosition;
		handDestPostion = new Vector3(0.068f, hand.transform.position.y, hand.transform.position.z);
		handMoveStartPostion = hand.transform.position;

		carResetLocalPos = Car.transform.localPosition;

		PaperTapeLocal = PaperTape.transform.localPosition;

		carSpeed = 0.1f;

		// GetChild(1) takes the second child, so this lookup depends on the panel's child order.
		_PanelCurveObject = GameObject.Find("Canvas1/Panel/PanelCurveObject").transform.GetChild(1).GetComponent<phy_gao_021_PanelCurveObject_S>();
		RandomCarMass();

		Time.fixedDeltaTime = 0.02f;//设置FixedUpdate中的帧数为50

		BuZhouYi();
		ChangeLanguage();
	}
}
