// Labs 050-079: one test a lab's job, driven through its UI or by pressing scene objects; a few more for refusals the jobs rest on.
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
	public void Lab051_SwitchAndRheostats_MatchTheBulbsThenReachRatedPower()
	{
		Lab.Boot("phy_gao_051");
		Host.RunFrames(30);
		Lab.Run("slider Canvas/kaiguan01 1", "wait 2");
		var lab = phy_gao_051.instance;
		Assert.True(lab.isOpen);
		Assert.Equal(1f, lab.vrkaiguan.value);
		// H01 = 30, H02 = 25, bulb 20: U1 = 10 * 12 / (25 + 12), bulb 0 at 30 * U1 / H01
		Assert.Equal(3.2432f, lab.light0_1.GetComponent<Light>().intensity, 3);
		Lab.Run("hold huadong01", "pullw 0.0175 0 0 5", "release");
		Assert.Contains("TipMess [Text]: phy_gao_051Tishi10\n", Host.Dump());   // H01 within 1 of the bulb's 20
		Assert.Equal(2, lab.buzhouNum);
		Lab.Run("hold huadong02", "pullw 0.0084 0 0 5", "release");
		Assert.Contains("TipMess [Text]: phy_gao_051Tishi08\n", Host.Dump());   // H02 between 18 and 20
		Assert.Equal(3, lab.buzhouNum);
		Lab.Run("slider VRCanvas/vrkaiguan 0");
		Assert.False(lab.isOpen);
		Assert.Equal(60f, lab.laGan.transform.localEulerAngles.z, 3);
		Assert.Equal(4, lab.buzhouNum);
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
	public void Lab056_FastRotorWithRightBrushInnerThenOuter_RecordsHalfThenFullWave()
	{
		Lab.Boot("phy_gao_056");
		Host.RunFrames(30);
		var lab = phy_gao_056.instance;
		Lab.Run("slider WorldCanvasText/startSlider 3", "slider phy_gao_056/rightMoveSlider 1");
		Assert.Equal(45f, lab.rotationXiao.localEulerAngles.y, 2);
		Assert.True(lab.rightLight.gameObject.activeSelf);
		Assert.False(lab.leftLight.gameObject.activeSelf);
		Assert.Equal(8 * Mathf.Sin(45 * Mathf.Deg2Rad), lab.rightLight.GetChild(0).GetComponent<Light>().intensity, 3);
		string dump = Host.Dump();
		Assert.Contains("MessageBuZhou/err1 [Text]: 拖动滑竿2，", dump);
		Assert.Contains("phy_gao_056/zuoCeNeiCeText [Text]: 左测内侧\n", dump);   // each side's inner/outer labels name their own side
		Assert.Contains("phy_gao_056/vrzuoCeWaiCeText [Text]: 左测外侧\n", dump);
		Lab.Run("click WorldCanvasText/RecordButton", "wait 2");   // samples (time, 0.5·sin angle) at 22.5° a frame
		var data = phy_gao_056_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas;
		Assert.Equal(3, data.Count);
		Assert.Equal(3 / 60f, data[2].fDataX, 4);
		Assert.Equal(0.5f * Mathf.Sin(112.5f * Mathf.Deg2Rad), data[2].fDataY, 4);
		Lab.Run("slider phy_gao_056/rightMoveSlider 2", "wait 4");   // the outer position: the full sine, at 135° … 225°
		Assert.Equal(2f, lab.vrrightMoveSlider.value);
		Assert.Equal(-0.46f, lab.right.localPosition.y);
		Assert.Equal(8, data.Count);
		Assert.Equal(0.5f * Mathf.Sin(225f * Mathf.Deg2Rad), data[7].fDataY, 4);   // below zero: the half-wave gives 0 past 180°
		Assert.True(lab.leftLight.gameObject.activeSelf);
		Assert.False(lab.rightLight.gameObject.activeSelf);
		int dots = 0, lines = 0;
		foreach (Transform c in phy_gao_056_DataSetting.instance.panelSetting.gmePanelBody.transform)
		{
			if (c.name.StartsWith("CurveBL_")) dots++;
			if (c.name.StartsWith("CurveLine_")) lines++;
		}
		Assert.Equal(8, dots);   // draw type "DotLine": a dot a sample, a line between each two
		Assert.Equal(7, lines);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab057_AcChangeWithSwitchOpen_ClosesSwitchAgainAndLampEasesToAcLevel()
	{
		Lab.Boot("phy_gao_057");
		Host.RunFrames(30);
		var lab = phy_gao_057.instance;
		// The restart buttons carry the restart caption its twin lab 058 uses, not step four's instruction.
		Assert.Equal(Lab3D.languagesDic["重置场景"], lab.restartText.text);
		Assert.Equal(Lab3D.languagesDic["重置场景"], lab.vrrestartText.text);
		Lab.Run("slider Canvas/dianYuanSlider 1", "click Canvas/switchButton", "wait 40");
		Assert.True(lab.doesTongDian);   // BiHeKaiGuan closed the switch again and freed the controls
		Lab.Run("slider Canvas/dianYuanSlider 1", "wait 40", "slider Canvas/kaiGuanSlider 1", "wait 30");
		// AC, short wire open: the lamp eases by half the gap a frame towards intensityJiaoLiu = 1, stopping within 0.01
		Assert.Equal(1 - 1 / 128f, lab.dengPao.GetChild(1).GetComponent<Light>().intensity, 4);
		Assert.Contains("Canvas/switchButton/Text [Text]: common_051", Host.Dump());
		Lab.Run("hold phy_gao_057/moveKaiGuan", "pullw -0.005 0.027 0 5", "wait 3");   // held at 20°: up to rightDeg = 30 the switch stays closed
		Assert.Equal(1, lab.kaiGuanSlider.value);
		Lab.Run("pullw -0.024 0.034 0 5", "wait 3");   // at 50° it is open
		Assert.Equal(0, lab.kaiGuanSlider.value);
		Lab.Run("release", "wait 3");   // released beyond 30°: the handle snaps to the open pose
		Assert.Equal(new Vector3(0.002f, 0.1f, -0.186f), lab.moveKaiGuan.position);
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
		Lab.Run("hold phy_gao_058/moveKaiGuan", "pullw -0.005 0.027 0 5", "wait 3");   // held at 20°: up to rightDeg = 30 the lamp stays lit
		Assert.True(lab.doesTongDian);
		Assert.True(lab.dengPao.GetChild(1).gameObject.activeSelf);
		Lab.Run("release", "wait 3");   // released within 30°: the handle snaps back to the closed pose
		Assert.Equal(new Vector3(0.042f, 0.031f, -0.186f), lab.moveKaiGuan.position);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab058_CurrentChangeWithSwitchClosed_PowerReturnsAndSwitchClosesAgain()
	{
		Lab.Boot("phy_gao_058");
		Host.RunFrames(30);
		var lab = phy_gao_058.instance;
		Lab.Run("slider Canvas/dianYuanSlider 1", "slider Canvas/kaiGuanSlider 1", "click Canvas/switchButton", "wait 70");
		Assert.True(lab.doesDianYuan);
		Assert.True(lab.doesTongDian);   // power returns at 0.5 s with the switch open, the switch closes at 0.55 s
		Assert.True(lab.dengPao.GetChild(1).gameObject.activeSelf);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab057_CurrentChangeWithSwitchClosed_PowerReturnsAndSwitchClosesAgain()
	{
		Lab.Boot("phy_gao_057");
		Host.RunFrames(30);
		var lab = phy_gao_057.instance;
		Lab.Run("slider Canvas/dianYuanSlider 1", "slider Canvas/kaiGuanSlider 1", "wait 40", "click Canvas/switchButton", "wait 70");
		Assert.True(lab.doesDianYuan);
		Assert.True(lab.doesTongDian);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab059_SwitchClosedAndLeftClipDragged_MetersSettleOnClipRatio()
	{
		Lab.Boot("phy_gao_059");
		Host.RunFrames(30);
		var lab = phy_gao_059.instance;
		Lab.Run("slider phy_gao_059/startSlider 1", "wait 300");
		Assert.Equal("600.0m", lab.bigSliderText.text);
		Assert.Equal("2.0", lab.smallText.text);
		Assert.Equal("12.0", lab.bigText.text);
		Assert.Equal(4.5f, lab.light.intensity);
		Lab.Run("hold phy_gao_059/jiaZiLeft", "pullw -0.07 0 0 10", "release", "wait 300");
		Assert.Equal("200.0m", lab.bigSliderText.text);
		Assert.Equal("4.0", lab.bigText.text);
		Assert.Equal(2.5f, lab.light.intensity);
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
	public void Lab060_DropsWaterPowderFilmAndTracing_RunThrough_HintWhenTheDropComesBeforeThePowder()
	{
		Lab.Boot("phy_gao_060");
		Host.RunFrames(30);
		var lab = phy_gao_060.instance;
		Lab.Run("mouse phy_gao_060/zhusheqi", "wait 100", "mouse phy_gao_060/zhusheqi", "wait 5");
		var drops = new string[73];   // 73 · 0.01069 ≥ 0.78
		System.Array.Fill(drops, "meet shuidi(Clone) phy_gao_060/liangtong");
		Lab.Run(drops);
		Assert.Equal(2, lab.buzhouNum);
		Assert.Contains("phy_gao_060/num [Text]: 73", Host.Dump());
		Assert.Contains("phy_gao_060/tiji [Text]: " + (1f / 73), Host.Dump());
		Lab.Run("mouse phy_gao_060/shaobei", "wait 250");   // the tray fills at 0.25 a second
		Assert.Equal(3, lab.buzhouNum);
		Lab.Run("mouse phy_gao_060/zhusheqi", "wait 2");   // the drop before the powder
		Assert.Contains("Canvas/Message/TipMess [Text]: FeijuanCeShiqi2Mess9", Host.Dump());
		Assert.False(lab.isDiye);
		Assert.Equal(3, lab.buzhouNum);
		Lab.Run("click Canvas/ButtonSaFeiZiFen", "wait 300");   // the hand sprinkles through photoFeis[0..6]
		Assert.Equal(4, lab.buzhouNum);
		Assert.False(lab.isShouMove);
		Lab.Run("mouse phy_gao_060/zhusheqi", "wait 200", "meet shuidi(Clone) phy_gao_060/shuicao", "wait 120");   // the film spreads
		Assert.Equal(5, lab.buzhouNum);
		Lab.Run("mouse phy_gao_060/boli", "wait 2", "mouse phy_gao_060/jihaobi", "wait 20", "mouse phy_gao_060/fanggezhi", "wait 2");
		Assert.Equal(8, lab.buzhouNum);
		Lab.Run("mouse phy_gao_060/pencial", "wait 150");   // the pencil draws the four sides, 0.06 at 0.002 a frame each
		var pen = Phy_gao_060_PenMove.instance;
		Assert.Equal(1f, pen.lines[lab.changeNum].transform.GetChild(3).localScale.z, 3);
		Assert.Equal(new Vector3(0.25f, 0.002f, 0.05f), lab.pencial.transform.position);
		Assert.Contains("phy_gao_060/area [Text]: 2\n", Host.Dump());
		Assert.Contains("phy_gao_060/large [Text]: " + new[] { "2", "7", "7", "6" }[lab.changeNum] + "\n", Host.Dump());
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
	public void Lab063_ParticleSizeSpeedTemperatureAndWalk()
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
		float Walk(string choice)   // drop, cover slip, slide on the stage: the 100 particles walk; 60 frames after the choice
		{
			Lab.Boot("phy_gao_063");
			Host.RunFrames(30);
			Lab.Run("hold phy_gao_063/go_DiGuan", "meet phy_gao_063/go_DiGuan phy_gao_063/迷宫/zaiBoPianUp", "release", "wait 130",
				"hold phy_gao_063/迷宫/nieZi", "meet go_GaiBoPian phy_gao_063/迷宫/nieZi", "release", "wait 30",
				"hold phy_gao_063/迷宫/nieZi", "meet go_GaiBoPian phy_gao_063/迷宫/zaiBoPianUp", "release", "wait 70",
				"hold phy_gao_063/go_ZaiBoPian", "pullw -0.3 0 0 10", "release", choice);
			var ball = phy_gao_063.instance.objects_TanLi.GetChild(0); var p = ball.localPosition;
			Lab.Run("wait 60");
			Assert.Equal(100, phy_gao_063.instance.objects_TanLi.childCount);
			Assert.Equal(0, Host.ExceptionCount);
			return (ball.localPosition - p).magnitude;
		}
		float warm = Walk("click Canvas/button_30");
		Assert.True(warm > 0.1f);
		Assert.Equal(warm / 2, Walk("click Canvas/button_0"), 4);   // the 5° choice halves every step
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
	public void Lab066_MinusSignTypedInACountField_KeepsTheStoredCount()
	{
		Lab.Boot("phy_gao_066");
		Host.RunFrames(30);
		Lab.Run(Bar066 + "OneNumAdd", "input phy_gao_066/Line3/One/Input -", "wait 5");
		Assert.Equal(1, phy_gao_066.instance.data[1]);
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
	public void Lab068_GlassDraggedOntoHolderAndHeated_MeltsAndGoesBack()
	{
		Lab.Boot("phy_gao_068");
		Host.RunFrames(30);
		var lab = phy_gao_068.instance;
		Lab.Run("hold phy_gao_068/boli", "pullw -0.2 0.363 0 10", "release");
		Assert.True(lab.isBaifang01);
		Assert.Equal(lab.position.position, lab.boli.transform.position);
		Lab.Run("mouse phy_gao_068/dianlaotie", "wait 300");
		// 100 degrees after 200 frames; then one melt texture every 7 fixed steps of 0.02 s: 84 steps give texture 12
		Assert.Same(lab.yuans[11], lab.boli.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material.mainTexture);
		Lab.Run("hold phy_gao_068/yunmupian", "pullw -0.455 0.363 0 10", "release");   // the holder is taken: the mica goes back
		Assert.Equal(new Vector3(0.455f, 0.004f, 0f), lab.yunmupian.transform.position);
		Assert.Contains("Canvas/Message/TipMess [Text]: button_phy_gao_068_5", Host.Dump());
		Lab.Run("wait 300");   // texture 48 after 330 steps (6.6 s): the melted glass is back at its rest pose
		Assert.Same(lab.yuans[47], lab.boli.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material.mainTexture);
		Assert.Equal(new Vector3(0.2f, 0.004f, 0f), lab.boli.transform.position);
		Assert.False(lab.isBaifang01);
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

	// The cotton's drag limits (CheckTC_MianHua): left of the glass x <= -0.06; above y 0.28 x <= 0.0055; in the bore x within
	// +-0.0055 and y >= 0.025. Dropped in the bore it snaps to x 0, 0.005 from the bottom (0, 0.02, 0), so the seated
	// piston's hand press fires (within 0.01). The piston's (CheckTC_HuoSai): x >= 0.115 up to y 0.32, above it x >= 0.032 and
	// there y >= 0.32; it drags on the plane facing the camera, so it follows the mouse though Start turns it -90 degrees.
	[Fact]
	public void Lab073_CottonThenPiston_AssemblesFireSyringe()
	{
		Lab.Boot("phy_gao_073");
		Host.RunFrames(30);
		var lab = phy_gao_073.instance;
		Lab.Run("hold #76768", "pullw 0.3 0 0 5");
		Assert.Equal(-0.06f, lab.go_MianHua.position.x, 4);   // the glass's side stops it
		Lab.Run("pullw 0 0.3 0 5", "pullw 0.1 0 0 5");
		Assert.Equal(0.0055f, lab.go_MianHua.position.x, 4);
		Lab.Run("pullw 0 -0.4 0 5");
		Assert.Equal(0.025f, lab.go_MianHua.position.y, 4);
		Lab.Run("meet phy_gao_073/script_TongUp #76768", "release", "hold #76792", "pullw 0 0.3 0 5");
		Assert.Equal(0.34f, lab.go_HuoSai.position.y, 4);   // the piston follows the drag up
		Lab.Run("pullw -0.3 0 0 5", "pullw 0 -0.05 0 5");
		Assert.Equal(0.032f, lab.go_HuoSai.position.x, 4);   // left over the glass mouth, down to its rim
		Assert.Equal(0.32f, lab.go_HuoSai.position.y, 4);
		Lab.Run("meet phy_gao_073/script_TongUp #76792", "release", "hold phy_gao_073/Trigger_Hand", "release");
		Assert.Equal(new Vector3(0, 0.025f, 0), lab.go_MianHua.position);
		Assert.Equal(phy_gao_073.Step.step2, lab.step);
		Assert.Equal(new Vector3(0, 0.29f, 0), lab.go_HuoSai.position);
		Assert.True((bool)typeof(phy_gao_073).GetField("isFire", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(lab));
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab073_PistonBeforeCotton_IsSentBackWithHint()
	{
		Lab.Boot("phy_gao_073");
		Host.RunFrames(30);
		var lab = phy_gao_073.instance;
		Lab.Run("mouse #76792", "meet phy_gao_073/script_TongUp #76792");
		Assert.Contains("Canvas/Message/TipMess [Text]: #76742", Host.Dump());
		Assert.Equal(new Vector3(0.3f, 0.04f, 0), lab.go_HuoSai.position);
		Assert.Equal(phy_gao_073.Step.step1, lab.step);
		Assert.Equal(0, Host.ExceptionCount);
	}

	// The ball meets the stopper and rises to the mid point (0.02 a physics step) and the end (0.01 a step), above 0.3,
	// so the bottle's lever shakes for 1 s between 150 and 180 degrees, then stops at 180 with the water gone.
	[Fact]
	public void Lab074_BallMeetsStopper_RisesToEndAndShakesTheLever()
	{
		Lab.Boot("phy_gao_074");
		Host.RunFrames(30);
		var lab = Host.Find("_phy_gao_074").GetComponent<phy_gao_074>();
		Lab.Run("meet CPR1 PingSai", "wait 30");
		Assert.Equal("CP018", lab.CP001.tag);
		Assert.False(lab.PingSaiMove);
		Assert.InRange(lab.ShakeSLPObj.transform.localEulerAngles.z, 149f, 179f);
		Assert.Equal(lab.PingSai.transform.position, lab.CP001.transform.position);
		Lab.Run("wait 60");
		Assert.Equal(180f, lab.ShakeSLPObj.transform.localEulerAngles.z, 3);
		Assert.Equal(lab.PingSaiMoveEndPos.position, lab.CP001.transform.position);
		Assert.Equal(Vector3.zero, lab.Water.transform.localScale);
		Assert.True(lab.Object002Water.activeSelf);
		// The gas piece (resting on "Object003", held on "Object003Mid") pushed down 0.3, 0.4 and 0.32 (the code counts each
		// stop: 1 - 0.3 - 0.4 - 0.3 = 0; the held pull lands about 2% short) releases the gas.
		Lab.Run("hold DaQiObj", "pullw 0 -0.3 0 3", "wait 2", "pullw 0 -0.4 0 3", "wait 2");
		Assert.InRange(lab.TotalAddY, 0.25f, 0.35f);
		Lab.Run("pullw 0 -0.32 0 3", "wait 2");
		Assert.Equal(1f, lab.TotalAddY);
		Assert.False(lab.Object002Water.activeSelf);
		Assert.True(lab.CP001.GetComponent<Rigidbody>().useGravity);
		// While the ground smoke plays (non-looping: 5 s and its 0.4 s lifetime) a drag is dropped; the release gives the
		// gas piece "Object003" back. After it the ball drags down and back up to the stopper, and a second push of 1
		// releases the gas again, water gone (the top emitter at 0.02).
		Lab.Run("release", "hold CP001", "pullw 0 -0.25 0 3", "release", "wait 2");
		Assert.Equal(lab.PingSaiMoveEndPos.position, lab.CP001.transform.position);
		Assert.Equal(LayerMask.NameToLayer("Object003"), lab.DaQiObj.layer);
		Lab.Run("wait 320", "hold CP001", "pullw 0 -0.25 0 3", "wait 2");
		Assert.False(lab.EndPS.isPlaying);
		Assert.InRange(lab.CP001.transform.position.y, 0.25f, 0.3f);
		Lab.Run("pullw 0 0.2 0 3", "meet CPR1 PingSai", "release", "wait 60", "hold DaQiObj", "pullw 0 -0.5 0 3", "wait 2",
			"pullw 0 -0.52 0 3", "wait 2");
		Assert.True(lab.EndPS.isPlaying);
		Assert.Equal(0.02f, lab.HighestPSOne.startSpeed);
		Assert.Equal(0, Host.ExceptionCount);
	}

	// A click on the paper tube (texture at its start offset 0.5) shrinks it from 4 to 0.8 and back at 0.1 a physics step
	// (0.01 s), leaving the texture at 0.5 - 3.2 * 4.375 = -13.5, the gas piece 0.1 shorter and the tube free to lift 0.5
	// and at rest on "Object003". Held, it is on "Object003Mid": lifted to 0.15 it may go left, and at x -0.18 it goes in
	// and drips; after 1.4 s the second step shows and the tube is back at its place.
	[Fact]
	public void Lab074_TubeClick_ShrinksTubeThenItLiftsAndGoesIn()
	{
		Lab.Boot("phy_gao_074");
		Host.RunFrames(30);
		var lab = Host.Find("_phy_gao_074").GetComponent<phy_gao_074>();
		Lab.Run("mouse Object002", "wait 10");
		Assert.True(lab.IsDummy004ScaleChange);
		Lab.Run("wait 40", "mouse Object002", "wait 10");
		Assert.Equal(4f, lab.Dummy004.transform.localScale.x, 3);
		Assert.Equal(-13.5f, lab.WaterCylinderMats.material.mainTextureOffset.y, 3);
		Assert.Equal(0.9f, lab.ShapePiSai.transform.localScale.z, 3);
		Assert.Equal(new Vector3(0, 0.5f, 0), lab.Dummy004TC.max);
		Lab.Run("wait 10", "hold Object002", "pullw -0.25 0 0 5");   // 0.3 s after the last click: no double click
		Assert.Equal(0f, lab.Dummy004Parent.transform.localPosition.x);   // not lifted: it cannot go left
		Lab.Run("pullw 0 0.2 0 5");
		Assert.Equal(new Vector3(-0.5f, 0, 0), lab.Dummy004TC.min);
		Lab.Run("pullw -0.25 0 0 5");
		Assert.False(lab.Dummy004Parent.activeSelf);
		Assert.True(lab.Dummy004InSLPParent.activeSelf);
		Lab.Run("release", "wait 150");
		Assert.Contains("MessageBuZhou/err1 [Text]: 拉动摇杆，即可以摇动气体", Host.Dump());
		Assert.True(lab.Dummy004Parent.activeSelf);
		Assert.Equal(Vector3.zero, lab.Dummy004Parent.transform.localPosition);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab075_GrabbingBall_DetachesSpringAndRecordingPlotsItsHeight()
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
		Lab.Run("click Canvas/RecordButton", "wait 59");
		var pts = phy_gao_075_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas;
		Assert.Contains("Canvas/RecordButton/recordButtonText [Text]: #70080", Host.Dump());
		Assert.True(pts.Count > 25);   // a point each record step: x the lab's clock, y (ball height - 0.25) * 100
		Assert.Equal(lab.startTime, pts[pts.Count - 1].fDataX, 1);
		Assert.Equal(0f, pts[pts.Count - 1].fDataY, 3);
		Lab.Run("hold phy_gao_075/ball", "pullw 0 -0.05 0 10", "wait 5");   // the held ball, pulled down, plots below 0
		Assert.True(pts[pts.Count - 1].fDataY < -4);
		Assert.Equal((lab.ball.position.y - 0.25f) * 100, pts[pts.Count - 1].fDataY, 3);
		Assert.Equal(0, Host.ExceptionCount);
	}

	// The lab's Start gives the curve panel its scales (1 s and 0.05 a grid line), so the panel draws its grid at start
	// (at a scale of 0 its grid loop never ends). A mouse release puts the sphere proxies on "Release"; held, a proxy is on
	// "ReleaseOne", so pulled 0.1 aside level with the thread it turns both threads to 90 degrees, and StartBtnOne lets
	// sphere one go and starts the curve: a sample a frame, sphere one's x + 0.01.
	[Fact]
	public void Lab076_PulledSphere_ReleasesAndRecords()
	{
		Lab.Boot("phy_gao_076");
		Host.RunFrames(30);
		var lab = Host.Find("phy_gao_076").GetComponent<phy_gao_076>();
		Assert.Contains("ImagePanelY/ImagePanelYText_2 [Text]: 0.1", Host.Dump());
		Assert.Equal(2, lab.panelSetting.labObjCurve.curves.Count);
		Lab.Run("click Canvas/RecordBtn", "wait 1", "hold phy_gao_076/JinShuSphereOneLook", "pullw 0.1 0 0 5", "release",
			"click Canvas/StartBtnOne", "wait 10");
		Assert.Equal(90f, lab.LineCylinderOne.transform.localEulerAngles.z, 3);
		Assert.Equal(90f, lab.LineCylinderTwo.transform.localEulerAngles.z, 3);
		Assert.True(lab.JinShuSphereOneRigid.useGravity);
		Assert.True(lab.IsRecordTB);
		Assert.Equal(1, lab.panelSetting.labObjCurve.iRecordState);
		var pts = lab.panelSetting.labObjCurve.curves[0].curveDatas;
		Assert.True(pts.Count >= 10);
		Assert.Equal(lab.JinShuSphereOne.transform.position.x + 0.01f, pts[pts.Count - 1].fDataY);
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

	// Pulling the inner ball's handle 0.2 sideways (hung 0.4 below its pivot) turns the pendulum to atan(x / 0.4) and sets its
	// length to twice the handle's distance; a release and a stop after a full period show T = 2π·sqrt(S / 9.81).
	[Fact]
	public void Lab078_HandlePull_SetsAngleAndLengthAndShowsPeriod()
	{
		Lab.Boot("phy_gao_078");
		Host.RunFrames(30);
		var lab = phy_gao_078.instance;
		Lab.Run("hold phy_gao_078/ballInDir", "pullw 0.2 0 0 10", "release");
		Vector3 d = lab.ballInDir.position - lab.hangUpInChild.position;
		Assert.Equal(0.2f, d.x, 2);
		Assert.Equal(Mathf.Atan(d.x / 0.4f) * Mathf.Rad2Deg, lab.hangUpInChild.localEulerAngles.y, 3);
		Assert.Equal(new Vector3(0, 0, d.magnitude), lab.ballIn.localPosition);
		Assert.Contains("infoPanelText2 [Text]: ballAzz\\nθ = rotateAngle" + lab.hangUpInChild.localEulerAngles.y + "\\nS = " + d.magnitude, Host.Dump());
		Lab.Run("click Canvas/ReleaseButton", "wait 90", "click Canvas/ReleaseButton", "wait 1");
		Assert.Contains("infoPanelTextTime2 [Text]: H_time" + 2 * Mathf.PI * Mathf.Sqrt(d.magnitude / 9.81f), Host.Dump());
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
