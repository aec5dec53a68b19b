// Labs 050-079: one test a lab's job, driven through its UI or by pressing scene objects; a few more for refusals the jobs rest on.
// Lab 076 computes nothing as set up (its curve panel starts inactive and no code sets its axis scale), so it has no test.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Labs050Tests
{
	// The program calls Lab3D.Init whenever it enters a lab (CameraMain_S.LoadLabScence); the tests boot straight into one,
	// so without it a mouse press left by the previous test (Lab3D.mouseState) carries over.
	public Labs050Tests() => Lab3D.Init();

	[Fact]
	public void Lab050_StraightSetup_SlidesMagnetInThenRingSetupAdvancesStep()
	{
		Lab.Boot("phy_gao_050");
		Host.RunFrames(30);
		Lab.Run("click #498/OnClickChangeButton", "click #498/OnClickMoveButton", "wait 30");
		var lab = phy_gao_050.instance;
		Assert.Equal(new Vector3(-0.12f, 0f, 0f), lab.ciTie.position);
		Assert.Equal("#70270", lab.moveButtonText.text);
		Assert.Equal("#70286", lab.changeButtonText.text);
		Lab.Run("click #498/OnClickChangeButton", "click #498/OnClickMoveButton", "wait 60");
		Assert.Equal(60f, lab.rotationCiTie.localEulerAngles.y, 1);
		Assert.Contains("MessageBuZhou/err1 [Text]: #36268", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab051_SwitchSlider_ClosesLeverAndMirrorsVrSwitch()
	{
		Lab.Boot("phy_gao_051");
		Host.RunFrames(30);
		Lab.Run("slider Canvas/kaiguan01 1");
		var lab = phy_gao_051.instance;
		Assert.True(lab.isOpen);
		Assert.Equal(1f, lab.vrkaiguan.value);
		Assert.Equal(0f, lab.laGan.transform.localEulerAngles.z, 3);
		Assert.Contains("MessageBuZhou/err1 [Text]: phy_gao_051Tishi03", Host.Dump());
		Lab.Run("slider VRCanvas/vrkaiguan 0");
		Assert.False(lab.isOpen);
		Assert.Equal(60f, lab.laGan.transform.localEulerAngles.z, 3);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab052_SwitchOn_DimsLampThenSwitchOffAdvancesStep()
	{
		Lab.Boot("phy_gao_052");
		Host.RunFrames(30);
		Lab.Run("slider Canvas/kaiguan01 1", "wait 20");
		var lab = phy_gao_052.instance;
		Assert.Equal(3f - 2.5f * 20 / 60, lab.light.GetComponent<Light>().intensity, 4);
		Lab.Run("wait 60");
		Assert.Equal(1.5f, lab.light.GetComponent<Light>().intensity, 4);
		Lab.Run("slider Canvas/kaiguan01 0");
		Assert.False(lab.isOpen);
		Assert.Contains("MessageBuZhou/err1 [Text]: #36292", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab053_SpeedSlider_SetsRotorSpeedStepAndTurnsMagnet()
	{
		Lab.Boot("phy_gao_053");
		Host.RunFrames(30);
		var lab = phy_gao_053.instance;
		lab.maxRotSpeed = 360;   // an inspector value the scene line does not carry (it stays 0 there)
		Lab.Run("slider Canvas/speed 0.5", "wait 29");
		Assert.Equal(180f, lab.curRotSpeed);
		Assert.Equal(0.4f, lab.k);
		Assert.Equal(0.5f, lab.speedVR.value);
		Assert.Equal(90f, lab.ciTie.localEulerAngles.z, 2);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab054_PowerOn_SpinsMagnet30DegreesAFrameUntilPowerOff()
	{
		Lab.Boot("phy_gao_054");
		Host.RunFrames(30);
		var lab = phy_gao_054.instance;
		Lab.Run("slider WorldCanvas/dianYuan 1", "wait 2");
		Assert.Equal(1f, lab.dianYuanVR.value);
		Assert.Equal(90f, lab.ciTie.localEulerAngles.z, 2);
		Lab.Run("slider canvas/dianYuanVR 0", "wait 5");
		Assert.Equal(0f, lab.dianYuan.value);
		Assert.Equal(90f, lab.ciTie.localEulerAngles.z, 2);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab055_DropTimeSliderScalesTime_AndStartReleasesMagnets()
	{
		Lab.Boot("phy_gao_055");
		Host.RunFrames(30);
		var lab = phy_gao_055.instance;
		Lab.Run("slider Canvas/startSlider 0.5", "click Canvas/OnClickStartButton");
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Equal(0.5f, lab.vrstartSlider.value);
		Assert.Equal("drop_time：0.5 s", lab.startSliderText.text);
		Assert.Contains("Canvas/OnClickStartButton/startButtonText [Text]: pause", Host.Dump());
		Assert.True(lab.ciTieLeft.GetComponent<Rigidbody>().useGravity);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab056_FastRotorWithRightBrushDown_LightsRightLampAndRecordsHalfWave()
	{
		Lab.Boot("phy_gao_056");
		Host.RunFrames(30);
		var lab = phy_gao_056.instance;
		Lab.Run("slider WorldCanvasText/startSlider 3", "slider phy_gao_056/rightMoveSlider 1");
		Assert.Equal(45f, lab.rotationXiao.localEulerAngles.y, 2);
		Assert.True(lab.rightLight.gameObject.activeSelf);
		Assert.False(lab.leftLight.gameObject.activeSelf);
		Assert.Equal(8 * Mathf.Sin(45 * Mathf.Deg2Rad), lab.rightLight.GetChild(0).GetComponent<Light>().intensity, 3);
		Assert.Contains("MessageBuZhou/err1 [Text]: 拖动滑竿2，", Host.Dump());
		Lab.Run("click WorldCanvasText/RecordButton", "wait 2");   // samples (time, 0.5·sin angle) at 22.5° a frame
		var data = phy_gao_056_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas;
		Assert.Equal(3, data.Count);
		Assert.Equal(3 / 60f, data[2].fDataX, 4);
		Assert.Equal(0.5f * Mathf.Sin(112.5f * Mathf.Deg2Rad), data[2].fDataY, 4);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab057_AcChangeWithSwitchOpen_ClosesSwitchAgainAndLampEasesToAcLevel()
	{
		Lab.Boot("phy_gao_057");
		Host.RunFrames(30);
		var lab = phy_gao_057.instance;
		Lab.Run("slider Canvas/dianYuanSlider 1", "click Canvas/switchButton", "wait 40");
		Assert.True(lab.doesTongDian);   // BiHeKaiGuan closed the switch again and freed the controls
		Lab.Run("slider Canvas/dianYuanSlider 1", "wait 40", "slider Canvas/kaiGuanSlider 1", "wait 30");
		// AC, short wire open: the lamp eases by half the gap a frame towards intensityJiaoLiu = 1, stopping within 0.01
		Assert.Equal(1 - 1 / 128f, lab.dengPao.GetChild(1).GetComponent<Light>().intensity, 4);
		Assert.Contains("Canvas/switchButton/Text [Text]: common_051", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab058_DcThroughCapacitorIsDark_AcLightsLampDim()
	{
		Lab.Boot("phy_gao_058");
		Host.RunFrames(30);
		var lab = phy_gao_058.instance;
		Lab.Run("slider Canvas/dianYuanSlider 1", "slider Canvas/kaiGuanSlider 1");
		Assert.False(lab.dengPao.GetChild(1).gameObject.activeSelf);
		Lab.Run("click Canvas/switchButton", "wait 70", "slider Canvas/kaiGuanSlider 1", "wait 30");
		Assert.True(lab.dengPao.GetChild(1).gameObject.activeSelf);
		Assert.Equal(1 - 1 / 128f, lab.dengPao.GetChild(1).GetComponent<Light>().intensity, 4);   // intensityAn = 1
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab059_SwitchClosed_MetersSettleOnClipRatio()
	{
		Lab.Boot("phy_gao_059");
		Host.RunFrames(30);
		var lab = phy_gao_059.instance;
		Lab.Run("slider phy_gao_059/startSlider 1", "wait 300");
		Assert.Equal("600.0m", lab.bigSliderText.text);
		Assert.Equal("2.0", lab.smallText.text);
		Assert.Equal("12.0", lab.bigText.text);
		Assert.Equal(4.5f, lab.light.intensity);
		Lab.Run("click Canvas/DianYuanButtonOnClick");
		Assert.False(lab.dengPao.gameObject.activeSelf);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab060_FilmPowderBeforeWater_IsRefusedWithHint()
	{
		Lab.Boot("phy_gao_060");
		Host.RunFrames(30);
		Lab.Run("click Canvas/ButtonSaFeiZiFen");
		Assert.Contains("Canvas/Message/TipMess [Text]: FeijuanCeShiqi2Mess1", Host.Dump());
		Assert.False(phy_gao_060.instance.isShouMove);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab060_DrawThenSeventyThreeDrops_GiveDropVolumeAndStep2()
	{
		Lab.Boot("phy_gao_060");
		Host.RunFrames(30);
		Lab.Run("mouse phy_gao_060/zhusheqi", "wait 100", "mouse phy_gao_060/zhusheqi", "wait 5");
		var drops = new string[73];   // 73 · 0.01069 ≥ 0.78
		System.Array.Fill(drops, "meet shuidi(Clone) phy_gao_060/liangtong");
		Lab.Run(drops);
		Assert.Equal(2, phy_gao_060.instance.buzhouNum);
		Assert.Contains("phy_gao_060/num [Text]: 73", Host.Dump());
		Assert.Contains("phy_gao_060/tiji [Text]: " + (1f / 73), Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab061_DropEvaporates_ThenRecordLabelsJarWithSliderTime()
	{
		Lab.Boot("phy_gao_061");
		Host.RunFrames(30);
		var lab = phy_gao_061.instance;
		Lab.Run("click Canvas/RecordButton", "mouse diGuan", "meet diGuan #72850", "wait 400");   // record is hidden until evaporated
		Assert.True(lab.isHuiFaComplete);
		Lab.Run("slider phy_gao_061/huiFaSlider 0.25", "click Canvas/RecordButton");
		Assert.Equal(1, lab.jiQiPinTra.childCount);
		Assert.Equal("2小时30分钟", lab.jiQiPinTra.GetChild(0).GetChild(3).GetComponent<TextMesh>().text);
		Assert.Contains("MessageBuZhou/err1 [Text]: Tishier", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab062_PouringWater_FillsCylinderAndRememberIsRefusedBeforeDiffusion()
	{
		Lab.Boot("phy_gao_062");
		Host.RunFrames(30);
		var lab = phy_gao_062.instance;
		Lab.Run("click Canvas/RememberButton");
		Assert.Contains("Canvas/Message/TipMess [Text]: 4715", Host.Dump());
		Lab.Run("mouse phy_gao_062/shaobeiShui", "wait 108");
		Assert.Equal(0.03551f, lab.yezhuShui.transform.localScale.y, 3);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab063_ParticleSizeSpeedAndTemperature_SetSphereBallAndWalkStep()
	{
		Lab.Boot("phy_gao_063");
		Host.RunFrames(30);
		var lab = phy_gao_063.instance;
		Lab.Run("click Canvas/button_Da", "slider Canvas/slider_BoFangSuDu 0.5");
		Assert.Equal(Vector3.one * 4.5f, lab.go_SphereMain.localScale);
		Assert.Equal(90f, lab.go_SphereMain.GetComponent<Rigidbody>().mass);
		Assert.True(lab.button_Da.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(lab.button_Zhong.transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal(3f, phy_gao_063_Ball2.speed);
		Lab.Run("slider Canvas/slider_WenDu 0");   // the cold choice halves the particles' step and turn
		Assert.Equal(0.01f, phy_gao_063_Ball.offsetLength);
		Assert.Equal(1f, phy_gao_063_Ball.offsetRot);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab064_WaterThenAlcohol_UnlocksRotationView()
	{
		Lab.Boot("phy_gao_064");
		Host.RunFrames(30);
		var lab = phy_gao_064.instance;
		Lab.Run("mouse phy_gao_064/go_Shui", "wait 490", "mouse phy_gao_064/go_JiuJing", "wait 490");
		Assert.Equal(phy_gao_064.Step.step3, lab.step);
		Lab.Run("click WorldCanvasObj/RotateButton", "wait 310");
		Assert.Equal(1f, lab.go_BoLiGuan.GetComponent<Animator>().GetFloat("State"));
		Assert.True(lab.rowImage_BoLiGuan.gameObject.activeSelf);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab065_ManualRecord_WritesVolumeAndPressureRow()
	{
		Lab.Boot("phy_gao_065");
		Host.RunFrames(900);   // auto mode eases the piston to its rest height: v = 1, so V = 2v = 2.00 and p = 1.01/v
		Lab.Run("dropdown phy_gao_065/recordDropDown 1", "click Canvas/OnClickBiaoRecordButton");
		string dump = Host.Dump();
		Assert.Contains("phy_gao_065/biaoPanelBody/C3/R1/Input [InputField]: 2.00", dump);
		Assert.Contains("phy_gao_065/biaoPanelBody/C5/R1/Input [InputField]: 1.01", dump);
		var row = phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[0];
		Assert.Equal(2f, row.fDataX);
		Assert.Equal(1.01f, row.fDataY);
		Assert.Equal(0, Host.ExceptionCount);
	}

	const string Bar066 = "click canvas/zongDi/cameraPoss/fudierTrans/huaBiao/";

	[Fact]
	public void Lab066_TallyButtons_FillTableAndDrawLine()
	{
		Lab.Boot("phy_gao_066");
		Host.RunFrames(30);
		Lab.Run(Bar066 + "ZeroNumAdd", Bar066 + "OneNumAdd", Bar066 + "OneNumAdd", Bar066 + "TwoNumAdd", Bar066 + "TwoNumAdd",
			Bar066 + "TwoNumAdd", Bar066 + "ThreeNumAdd", Bar066 + "ThreeNumAdd", Bar066 + "FourNumAdd", Bar066 + "OnClickDrawLine");
		var lab = phy_gao_066.instance;
		Assert.Equal(new[] { 1, 2, 3, 2, 1 }, lab.data);
		Assert.Contains("phy_gao_066/Line3/Total/Input [InputField]: 9", Host.Dump());
		Assert.Equal(3f, phy_gao_066_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[2].fDataY);
		Assert.True(lab.isShowLine);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab066_DrawLineWithAnEmptyRow_IsRefusedWithHint()
	{
		Lab.Boot("phy_gao_066");
		Host.RunFrames(30);
		Lab.Run(Bar066 + "ZeroNumAdd", Bar066 + "OneNumAdd", Bar066 + "TwoNumAdd", Bar066 + "ThreeNumAdd", Bar066 + "OnClickDrawLine");
		Assert.Contains("Canvas/Message/TipMess [Text]: LANG_Lessthan5", Host.Dump());
		Assert.False(phy_gao_066.instance.isShowLine);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab067_WeightOnPlatform_TurnsDialAndAdvancesStep()
	{
		Lab.Boot("phy_gao_067");
		Host.RunFrames(30);
		var lab = phy_gao_067.instance;
		Lab.Run("meet phy_gao_067/dot ChongjiQi collision", "wait 10");
		Assert.Equal(1, lab.onTaiChengCount);
		Assert.Equal(4.5f, lab.rotation.localEulerAngles.y, 3);
		Assert.Contains("MessageBuZhou/err1 [Text]: gao_067_ying_tls1", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab068_HeatedGlass_StepsThroughMeltTextures()
	{
		Lab.Boot("phy_gao_068");
		Host.RunFrames(30);
		var lab = phy_gao_068.instance;
		Lab.Run("mouse phy_gao_068/dianlaotie", "wait 500");
		// 100 degrees after 200 frames; then one melt texture every 7 fixed steps of 0.02 s: 249 steps give texture 36
		Assert.Same(lab.yuans[35], lab.boli.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material.mainTexture);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab069_ChangeButton_SwapsToLoosenedLoop()
	{
		Lab.Boot("phy_gao_069");
		Host.RunFrames(30);
		var lab = Host.Find("phy_gao_069").GetComponent<phy_gao_069>();
		Lab.Run("click MaskCanvas/ChangeButton");
		Assert.True(lab.IsChangeXianHuan);
		Assert.True(lab.SongChiXianHuan.activeSelf);
		Assert.False(lab.XiaChuiXian.activeSelf);
		string dump = Host.Dump();
		Assert.Contains("MaskCanvas/ChangeButton/Text [Text]: 34820018", dump);
		Assert.Contains("VRPanel/VRCanvas/ChangeButton/Text [Text]: 34820018", dump);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab070_TubeDropsFillSyringe_PushRunsToItsEndThenIsRefused()
	{
		Lab.Boot("phy_gao_070");
		Host.RunFrames(30);
		var lab = phy_gao_070.instance;
		Lab.Run("mouse phy_gao_070/diGuan", "wait 400", "click Canvas/MoveButton", "wait 30");
		Assert.Equal(2f, lab.rightDownShuiDi.localScale.x);   // the right drop landed in the syringe
		Assert.True(lab.isMove);
		Assert.Equal(1.5f, lab.anim.GetFloat("Speed"));
		Assert.Equal(0.1f - 31 * 0.025f / 60, lab.rightDownShuiDi.localPosition.z, 4);
		Lab.Run("wait 200", "click Canvas/MoveButton", "wait 1");
		Assert.False(lab.isMove);
		Assert.True(lab.rightDownShuiDi.localPosition.z <= 0.05f);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab071_PullingAllTubes_HidesGlowUntilOneGoesBack()
	{
		Lab.Boot("phy_gao_071");
		Host.RunFrames(30);
		var lab = phy_gao_071.instance;
		Lab.Run("mouse phy_gao_071/xiguanIn1", "mouse phy_gao_071/xiguanIn2", "mouse phy_gao_071/xiguanIn3");
		Assert.True(lab.xiguanOut3.gameObject.activeSelf);
		Assert.False(lab.image.gameObject.activeSelf);
		Lab.Run("mouse phy_gao_071/xiguanOut2", "wait 1");
		Assert.True(lab.xiguanIn2.gameObject.activeSelf);
		Assert.True(lab.image.gameObject.activeSelf);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab072_BeakerOnStopper_PoursWaterColumnAndAdvancesStep()
	{
		Lab.Boot("phy_gao_072");
		Host.RunFrames(30);
		var lab = Host.Find("#58288").GetComponent<phy_gao_072>();
		Lab.Run("meet PGSimulation/ShaoBei072 #76156", "wait 300");
		// The column is reset at 0.6 s and rises by dt/7 a frame until 4.2 s.
		Assert.Equal(3.6f / 7, lab.WaterCylinder.transform.localScale.y, 2);
		Assert.False(lab._ShaoBeiCtrl072.WaterMesh.activeSelf);
		Assert.Contains("MessageBuZhou/err1 [Text]: PGHeatLiquid2Method2", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab073_CottonThenPiston_AssemblesFireSyringe()
	{
		Lab.Boot("phy_gao_073");
		Host.RunFrames(30);
		var lab = phy_gao_073.instance;
		Lab.Run("mouse phy_gao_073/go_MianHua", "meet phy_gao_073/script_TongUp #76768",
			"mouse phy_gao_073/go_HuoSai", "meet phy_gao_073/script_TongUp #76792");
		Assert.Equal(phy_gao_073.Step.step2, lab.step);
		Assert.Equal(new Vector3(0, 0.29f, 0), lab.go_HuoSai.position);
		Assert.Contains("MessageBuZhou/err1 [Text]: #36268", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab073_PistonBeforeCotton_IsSentBackWithHint()
	{
		Lab.Boot("phy_gao_073");
		Host.RunFrames(30);
		var lab = phy_gao_073.instance;
		Lab.Run("mouse phy_gao_073/go_HuoSai", "meet phy_gao_073/script_TongUp #76792");
		Assert.Contains("Canvas/Message/TipMess [Text]: #76742", Host.Dump());
		Assert.Equal(new Vector3(0.3f, 0.04f, 0), lab.go_HuoSai.position);
		Assert.Equal(phy_gao_073.Step.step1, lab.step);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab074_BallMeetsStopper_MovesItToEndAndTagsIt()
	{
		Lab.Boot("phy_gao_074");
		Host.RunFrames(30);
		var lab = Host.Find("_phy_gao_074").GetComponent<phy_gao_074>();
		Lab.Run("meet CPR1 PingSai", "wait 5");
		Assert.Equal("CP018", lab.CP001.tag);
		Assert.False(lab.PingSaiMove);
		Assert.Equal(lab.PingSaiMoveEndPos.position, lab.CP001.transform.position);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab075_GrabbingBall_DetachesSpringUntilRelease()
	{
		Lab.Boot("phy_gao_075");
		Host.RunFrames(30);
		var lab = phy_gao_075.instance;
		var ball = lab.ball.GetComponent<Rigidbody>();
		Lab.Run("mouse phy_gao_075/ball");
		Assert.Null(lab.spring.connectedBody);
		Assert.False(ball.useGravity);
		Lab.Run("wait 1");
		Assert.Same(ball, lab.spring.connectedBody);
		Assert.True(ball.useGravity);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab077_SwingingFunnelAndBelt_DropSandPointsAndMoveBoard()
	{
		Lab.Boot("phy_gao_077");
		Host.RunFrames(30);
		var lab = phy_gao_077.instance;
		Lab.Run("slider main Canvas/slider 0.5", "click main Canvas/MoveButton", "wait 58");
		Assert.Equal(0.5f, lab.vrSlider.value);
		Assert.Equal(58, lab.pointsCount.Count);
		Assert.Equal(0.1f * 59 / 60, lab.shou.transform.position.x, 4);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab078_MassLengthAngleSliders_SetPendulumAndReleaseSwitchesLabel()
	{
		Lab.Boot("phy_gao_078");
		Host.RunFrames(30);
		var lab = phy_gao_078.instance;
		Lab.Run("slider phy_gao_078/mSlider 0.5", "slider phy_gao_078/lSlider 0.8", "slider phy_gao_078/cSlider 0.5");
		Assert.Equal(new Vector3(0, 40, 0), Host.Find("phy_gao_078/hangUpIn").GetComponent<HingeJoint>().connectedAnchor);
		Assert.Equal(new Vector3(0, 0, 0.4f), lab.ballIn.localPosition);
		Assert.Equal(15f, lab.hangUpInChild.localEulerAngles.y, 3);
		Lab.Run("click Canvas/ReleaseButton");
		Assert.True(lab.isStart);
		Assert.Contains("Canvas/ReleaseButton/releaseButtonText [Text]: restartText", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab079_StartButton_RunsStopwatchForOneSecondThenHoldsIt()
	{
		Lab.Boot("phy_gao_079");
		Host.RunFrames(30);
		Lab.Run("click #498/StartButton", "wait 59");
		Assert.Contains("phy_gao_079/startButton [Text]: #45756", Host.Dump());
		Lab.Run("click #498/StartButton", "wait 30");
		string dump = Host.Dump();
		Assert.Contains("phy_gao_079/startButton [Text]: #39990", dump);
		// Elapsed time in whole seconds ("1"), then the digits of the hidden format string; 1.5 s would show "2".
		Assert.Contains("phy_gao_079/data/Child0 [Text]: 139726#14132", dump);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab079_LengthEnteredWithoutMeasuring_IsClearedWithHint()
	{
		Lab.Boot("phy_gao_079");
		Host.RunFrames(30);
		Lab.Run("input canvasTB/PanelTable/Scroll/Viewport/Content/Row1/Length/Input 0.8");
		Assert.Equal("", Host.Find("Row1/Length/Input").GetComponent<InputField>().text);
		Assert.Contains("Canvas/Message/TipMess [Text]: #78206", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}
}
