// Labs 022-033: one test a lab's job, driven through its UI; a few more for refusals the jobs rest on.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Labs022Tests
{
	[Fact]
	public void Lab022_TimerMarksFallingTape_RulerShowsFirstGap()
	{
		Lab.Boot("phy_gao_022");
		Host.RunFrames(30);
		Lab.Run("mouse DaDianJiShiQi_B/Object015", "mouse ReleaseBtn");
		// The stand-in simulates no fall: the tape is moved down 1 cm a frame.
		var paper = Host.Find("Paper").transform;
		for (int i = 0; i < 30; i++) { paper.position += Vector3.down * 0.01f; Host.RunFrames(1); }
		Lab.Run("meet orbit Obj_矫正尺 collision");
		Assert.True(Instance022.instance.BuZhouTwo);
		Assert.Contains("Obj_矫正尺/Canvas/Text [Text]: 10.00mm\n", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab022_RecordBeforeFourDots_IsRefusedWithHint()
	{
		Lab.Boot("phy_gao_022");
		Host.RunFrames(30);
		Lab.Run("click phy_gao_022/RecordButton");
		Assert.Contains("Canvas/Message/TipMess [Text]: 35:0c_u>8U>22:0=gU:25cccccccc2cm%0c<9s<33U3_8U@%3m<#3U3mU%U<m#__u?35_c>2?u:0=gU72U", Host.Dump());
		Assert.False(Instance022.instance._DataCtrl022.IsRecordData);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab023_ShowButton_TogglesChargePanelAndLabel()
	{
		Lab.Boot("phy_gao_023");
		Host.RunFrames(30);
		Lab.Run("click phy_gao_023/showButton");
		Assert.Contains("phy_gao_023/vr_showButton/Child0 [Text]: 1a_900\n", Host.Dump());
		Lab.Run("click phy_gao_023/vr_showButton");
		Assert.Contains("phy_gao_023/showButton/Child0 [Text]: 1a_899\n", Host.Dump());
		Assert.False(phy_gao_023.instance.leftDL.activeSelf);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab023_ProbeChargedAtMachine_InducesOppositeChargesOnConductors()
	{
		Lab.Boot("phy_gao_023");
		Host.RunFrames(30);
		Lab.Run("slider phy_gao_023/m_slider 1", "meet qudianqi qidianji/GoldShape01 collision", "wait 360");
		Assert.Equal(50f, Host.Find("qudianqi").GetComponent<phy_gao_023_Qudianqi>().current_daidian);
		// At the probe's maximum the reach is 0.25: -50 / (0.25 - 0.075) * (0.25 - 0.15) on the near conductor.
		var right = Host.Find("daotiRight").GetComponent<phy_gao_023_RightDaoti>();
		Assert.Equal(-28.5714f, right.current_dianliang_right, 3);
		Assert.Equal(-22.8571f, right.angle_right, 3);
		Assert.Equal(28.5714f, Host.Find("daotiLeft").GetComponent<phy_gao_023_LeftDaoti>().current_dianliang_left, 3);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab024_ChargedRodTouchesElectroscope_LeavesOpenToTwenty()
	{
		Lab.Boot("phy_gao_024");
		Host.RunFrames(30);
		Lab.Run("meet bang Near");
		// The end of the rubbing clip: the stand-in plays no clips, so its event is called as the clip would.
		Host.Find("bang").GetComponent<phy_gao_024_Bang>().EndMoCa();
		Lab.Run("meet bang Trigger", "wait 2");
		Assert.Equal(20f, Host.Find("yanDianQi").GetComponent<phy_gao_024_YanDianQi>().value);
		Assert.Contains("canvasTB/第一层/MessageBuZhou/err1 [Text]: 两个带电体之间无明显作用力", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab025_SphereOnMachineBrush_ChargesAndEndsStepOne_ProbeAndBallCarryTheStepsToSeven()
	{
		Lab.Boot("phy_gao_025");
		Host.RunFrames(30);
		var lab = phy_gao_025.instance;
		var sphere = Host.Find("daqiu/#55632").GetComponent<phy_gao_025_Qiuti>();
		var probe = Host.Find("#55062").GetComponent<phy_gao_025_Qudianqi>();
		var ball = Host.Find("tiejiatai/xuanguaqiu/xuanguaxian/#55658").GetComponent<phy_gao_025_Xiaoqiu>();
		Lab.Run("slider phy_gao_025/vr_slider 1", "meet daqiu/#55632 qidianji/QFanouter trigger", "wait 60");
		Assert.Equal(1f, Host.Find("qidianji").GetComponent<phy_gao_025_Qidianji>().beilv);
		// Each frame the store gains 30/60 and the sphere shares it, then gains 10/60: q = (61 + 1) / 3.
		Assert.Equal(20.6667f, sphere.current_daidian, 3);
		Assert.Equal(BuZhou.Two, lab.buzhou);
		// The machine stops (sphere and store hold 20.58); the probe goes 0.07 left onto the sphere, which still
		// touches the brush: probe, sphere and store share 2 * 20.58, 13.72 each.
		Lab.Run("slider phy_gao_025/vr_slider 0", "wait 5", "hold #55062", "pullw -0.07 0 0 5", "release", "wait 5");
		Assert.Equal(13.7222f, probe.current_daidian, 3);
		// Up, over and down onto the small ball 0.15 left of the sphere: they halve 13.72, and the step goes on.
		Lab.Run("hold #55062", "pullw 0 0.15 0 5", "pullw -0.2 0 0 5", "pullw 0 -0.15 0 5", "wait 5", "pullw 0 0.15 0 5", "pullw 0.4 0 0 5", "release", "wait 100");
		Assert.Equal(6.8611f, ball.current_daidian, 3);
		Assert.Equal(BuZhou.Three, lab.buzhou);
		// Like charges, the probe gone: the ball swings off 6.8611 * 13.7222 * (60 - 25 cm pivot-sphere) / 27040 * 10 = 1.2187°.
		Assert.Equal(1.2187f, ball.max_angle, 3);
		Assert.Equal(360f - 1.2187f, ball.transform.parent.parent.eulerAngles.z, 2);
		Assert.Equal(-0.15f - 0.2f * Mathf.Sin(1.2187f * Mathf.Deg2Rad), ball.transform.position.x, 4);
		Lab.Run("hold daqiu", "pullw -0.03 0 0 5", "release", "wait 60");
		Assert.Equal(BuZhou.Four, lab.buzhou);
		// Mark the ball; the probe touches the sphere again (probe, sphere, store: 34.31 / 3 = 11.44), so the ball swings
		// 1.0651° and hangs 0.74 mm right of its mark; the stand 1 mm left brings it within the code's 0.7 mm: a second line.
		Lab.Run("click phy_gao_025/SmallBallSetButton", "wait 5");
		Assert.True(ball.isFlag);
		Lab.Run("hold #55062", "pullw -0.285 0 0 5", "pullw 0 -0.155 0 5", "wait 5", "pullw 0 0.155 0 5", "pullw 0.285 0 0 5", "release", "wait 100");
		Assert.Equal(11.4352f, sphere.current_daidian, 3);
		Lab.Run("hold tiejiatai", "pullw -0.001 0 0 5", "release", "wait 20");
		Assert.Equal(2, ball.GetComponent<phy_gao_025_SupportLine>().line_objs.Count);
		Assert.Equal(BuZhou.Five, lab.buzhou);
		// The machine's terminals touched empty its store; the three clear buttons; terminals apart, machine on: recharged.
		Lab.Run("hold qidianji/zuochudian", "pullw 0.1 0 0 5", "release", "wait 2",
			"click phy_gao_025/DaqiuButton", "click phy_gao_025/QudianqiButton", "click phy_gao_025/SmallBallButton", "wait 5");
		Assert.Equal(0f, sphere.current_daidian);
		Lab.Run("hold qidianji/zuochudian", "pullw -0.1 0 0 5", "release", "slider phy_gao_025/vr_slider 1", "wait 60", "slider phy_gao_025/vr_slider 0",
			"hold #55062", "pullw -0.285 0 0 5", "pullw 0 -0.155 0 5", "wait 5", "pullw 0 0.155 0 5", "pullw -0.12 0 0 5", "pullw 0 -0.155 0 5", "wait 5",
			"pullw 0 0.155 0 5", "pullw 0.4 0 0 5", "release", "wait 60");
		Assert.Equal(BuZhou.Six, lab.buzhou);
		Lab.Run("hold daqiu", "pullw 0.02 0 0 5", "release", "wait 5");
		Assert.Equal(BuZhou.Seven, lab.buzhou);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab025_SphereOnInnerBrush_SharesWithTheRightStore()
	{
		Lab.Boot("phy_gao_025");
		Host.RunFrames(30);
		var sphere = Host.Find("daqiu/#55632").GetComponent<phy_gao_025_Qiuti>();
		var machine = Host.Find("qidianji").GetComponent<phy_gao_025_Qidianji>();
		Lab.Run("slider phy_gao_025/vr_slider 1", "meet daqiu/#55632 qidianji/QFaninner trigger", "wait 60");
		// The mirror of the outer brush: the sphere shares with the right store, q = -(61 + 1) / 3, the left store untouched.
		Assert.Equal(-20.6667f, sphere.current_daidian, 3);
		Assert.Equal(-20.5f, machine.right_dianrong_dianliang, 3);
		Assert.Equal(31f, machine.left_dianrong_dianliang, 3);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab026_ChargeButton_SwitchesLikeAndUnlikeCharges()
	{
		Lab.Boot("phy_gao_026");
		Host.RunFrames(30);
		Lab.Run("click phy_gao_026/ChangeDianHeButton");
		Assert.False(phy_gao_026.instance.isYiZhongDianHe);
		Assert.Contains("phy_gao_026/vrchangeDianHeText [Text]: #101\n", Host.Dump());
		Lab.Run("click phy_gao_026/ChangeDianHeButton");
		Assert.Contains("phy_gao_026/changeDianHeText [Text]: #97\n", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab027_TurningMachine_ShowsItsChargesUntilHidden_ThenAgain()
	{
		Lab.Boot("phy_gao_027");
		Host.RunFrames(30);
		var lab = phy_gao_027.instance;
		Lab.Run("slider phy_gao_027/speedSlider 0.5", "wait 2");
		Assert.Equal(0.5f, lab.vrspeedSlider.value);
		Assert.True(lab.qiDianJiLeftDianHe.GetChild(0).gameObject.activeInHierarchy);
		Lab.Run("click phy_gao_027/ShowButton");
		Assert.False(lab.qiDianJiLeftDianHe.gameObject.activeInHierarchy);
		Assert.False(lab.faLaDiLeftZheng.parent.gameObject.activeSelf);
		Assert.False(lab.yanDianQiRightZheng.parent.gameObject.activeSelf);
		Assert.Equal("添加电和图示", lab.showButtonText.text);
		// The lab goes on: the slider still turns the machine and the second click brings the markers back.
		Lab.Run("slider phy_gao_027/speedSlider 1", "click phy_gao_027/ShowButton");
		Assert.Equal(1f, lab.vrspeedSlider.value);
		Assert.True(lab.faLaDiLeftZheng.parent.gameObject.activeInHierarchy);
		Assert.True(lab.qiDianJiLeftDianHe.gameObject.activeInHierarchy);
		Assert.Equal("分布图", lab.showButtonText.text);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab027_ThreeFullProbeTouches_ChargeCylinderToNinety_ThenElectroscopeTouchesReachStepThree()
	{
		Lab.Boot("phy_gao_027");
		Host.RunFrames(30);
		var lab = phy_gao_027.instance;
		Lab.Run("slider phy_gao_027/speedSlider 1", "meet quDianQi/QuDianQiBall \"qiDianJi/Up mygugae\" trigger", "meet quDianQi/QuDianQiBall faLaDiBall/前帅傻逼 trigger");
		Assert.Equal(30f, lab.faLaDiQ);
		Assert.Equal(4f, lab.quDianQiQ, 5);   // (10 + 30) * 0.1
		for (int i = 0; i < 2; i++)
			Lab.Run("meet quDianQi/QuDianQiBall \"qiDianJi/Up mygugae\" trigger", "meet quDianQi/QuDianQiBall faLaDiBall/前帅傻逼 trigger");
		Lab.Run("wait 1");
		Assert.Equal(90f, lab.faLaDiQ);
		Assert.Equal(2, lab.buZhouNum);
		Assert.Equal(315f, lab.faLaDiBoxLeft.localEulerAngles.x, 3);   // -90 + 90 / 2
		// The probe (10) is carried 0.29 left onto the electroscope ball: the pool 10 splits 2 / 8.
		Lab.Run("hold quDianQi", "pullw -0.29 0 0 10", "release", "wait 2");
		Assert.Equal(2f, lab.quDianQiQ, 4);
		Assert.Equal(8f, lab.yanDianQiQ, 4);
		// Back, recharged to 10 and on again, twice: (10 + 8) / 5 = 3.6, 14.4; (10 + 14.4) / 5 = 4.88, 19.52 > 15.
		for (int i = 0; i < 2; i++)
			Lab.Run("hold quDianQi", "pullw 0.29 0 0 10", "release", "meet quDianQi/QuDianQiBall \"qiDianJi/Up mygugae\" trigger",
				"hold quDianQi", "pullw -0.29 0 0 10", "release", "wait 2");
		Assert.Equal(19.52f, lab.yanDianQiQ, 3);
		Assert.Equal(3, lab.buZhouNum);
		Assert.Contains("MessageBuZhou/err1 [Text]: 然后压动绿球和黄球离的近的一端\n", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab028_ChargedProbeTouchesElectroscope_SharesTwoThirds()
	{
		Lab.Boot("phy_gao_028");
		Host.RunFrames(30);
		var lab = phy_gao_028.instance;
		Lab.Run("slider phy_gao_028/speedSlider 0.5", "wait 2");
		// Machine electrode 0.068 from the ball: 20 * (0.118 - 0.068) / 0.1 = 10 of 20, three of five marks.
		Assert.True(lab.yanDianQiFu.GetChild(2).gameObject.activeSelf);
		Assert.False(lab.yanDianQiFu.GetChild(3).gameObject.activeSelf);
		Lab.Run("meet quDianQi/QuDianQiBall \"qiDianJi/xsdgy(Clone)\" trigger", "meet quDianQi/QuDianQiBall \"yanDianQiBall/jsq2(Clone)\" trigger", "wait 1");
		Assert.Equal(6.6667f, lab.yanDianQiQ, 3);   // (0 + 10) * 2 / 3
		Assert.Equal(3.3333f, lab.quDianQiQ, 3);
		Assert.Equal(2, lab.buZhouNum);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab029_MachineSpeed_ChargesWhileTurning()
	{
		Lab.Boot("phy_gao_029");
		Host.RunFrames(30);
		var machine = Host.Find("qiDianJi").GetComponent<phy_gao_029_QiDianJi>();
		Lab.Run("slider qiDianJi/slider 0.5");
		Assert.True(machine.dianHe);
		Assert.Equal(0.5f, machine.VRslider.value);
		Lab.Run("slider qiDianJi/VRslider 0");
		Assert.False(machine.dianHe);
		Assert.False(machine.zhengDianHe.gameObject.activeSelf);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab029_ChargedPlateWiredToElectrometer_NeedleReadsTheGap()
	{
		Lab.Boot("phy_gao_029");
		Host.RunFrames(30);
		Lab.Run("slider qiDianJi/slider 0.5", "meet dianRongQiRight \"qiDianJi/dianji(Clone)\" trigger", "wait 2",
			"hold dianRongQiRight", "pullw -0.05 0 0 5", "release", "wait 20",
			"hold line1/LINE1", "pullw -0.2 0.25 0 5", "meet jingDianQi/Trigger line1/LINE1 trigger", "release", "wait 20",
			"hold line2/LINE2", "pullw -0.1 0.05 0 5", "meet jingDianQi/Trigger line2/LINE2 trigger", "release", "wait 400");
		var meter = Host.Find("jingDianQi").GetComponent<phy_gao_029_JingDianQi>();
		Assert.True(Host.Find("dianRongQiRight").GetComponent<phy_gao_029_DianRongQiRight>().doesDaiDian);
		Assert.Equal(phy_gao_029.Step.step3, phy_gao_029.instance.step);
		Assert.Equal(45f, meter.a1);
		// Plate gap 0.1471 after the drag: 45 - (15 - 0.1471 * 75) = 41.03; the needle eases to within 0.1.
		Assert.InRange(meter.zhiZhen.localEulerAngles.z, 40.93f, 41.04f);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab030_SawtoothSweepAfterPowerOn_TakesOverXDeflection()
	{
		Lab.Boot("phy_gao_030");
		Host.RunFrames(30);
		Lab.Run("dropdown Canvas/DropdownX 2", "click Canvas/CloseButton", "wait 3");
		Assert.Equal(2, Host.Find("CanvasVR/DropdownX").GetComponent<Dropdown>().value);
		Assert.False(Host.Find("ShiYongAnNiu-23/SliderLeftOrRight").GetComponent<Slider>().interactable);
		Assert.True(Host.Find("ShiYongAnNiu-23/SliderXX").activeInHierarchy);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab030_ElectronsCrossTubeAndLightTheScreen()
	{
		Lab.Boot("phy_gao_030");
		Host.RunFrames(30);
		var lab = Host.Find("テーブル").GetComponent<phy_gao_030>();
		Lab.Run("click Canvas/CloseButton", "wait 60");
		// One electron every 0.06 s, 0.4 m at 1 m/s: eight in flight, the rest already spots on the screen.
		Assert.Equal(8, lab.ListSpherePerfabs.Count);
		Assert.NotEmpty(lab.ListCopyLight);
		Lab.Run("slider ShiYongAnNiu-23/SliderUpOrDown -2");
		Assert.Equal(new Vector3(0, 0, 0), Host.Find("DianHeUp/d8").transform.localPosition);
		Assert.Equal(Vector3.one * 100, Host.Find("DianHeUp/d9").transform.localPosition);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab031_LeverClosedRheostatAtEnd_RecordsBulbPoint()
	{
		Lab.Boot("phy_gao_031");
		Host.RunFrames(30);
		Lab.Run("hold phy_gao_031/huaDong", "pullw -0.1 0 0 4", "release", "hold phy_gao_031/dir", "pullw 0 -0.06 0 6", "release", "wait 2", "click phy_gao_031/RecordButton");
		var lab = phy_gao_031.instance;
		Assert.True(lab.isKaiGuanOn);
		// V = 1.5 * (0.035 + 0.035) / 0.07; R = 2.5 + V / sqrt(a * V) with a = 1; I = V / R.
		var point = phy_gao_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[0];
		Assert.Equal(1.5f, point.fDataX, 4);
		Assert.Equal(0.4027f, point.fDataY, 4);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab032_SwitchDraggedShut_FillsRowFromMeters_DraggedOpen_RefusesReading()
	{
		Lab.Boot("phy_gao_032");
		Host.RunFrames(30);
		// The lever stands open at 60°; its handle, dragged down toward +x from the pivot (30° or less), snaps shut at 0°.
		var lever = phy_gao_032.instance.laGan01.transform;
		Assert.Equal(60f, lever.localEulerAngles.z, 3);
		Lab.Run("hold phy_gao_032/kaiguan01", "pullw 0 -0.05 0 4");
		Assert.InRange(lever.localEulerAngles.z, 1f, 30f);
		Lab.Run("release", "wait 1");
		Assert.Equal(0f, lever.localEulerAngles.z);
		Assert.True(phy_gao_032.instance.isClose01);
		Lab.Run("mouse phy_gao_032/jiazi", "wait 2", "input phy_gao_032/content/r0/c4/input 1.5");
		var dump = Host.Dump();
		Assert.Contains("phy_gao_032/content/r0/c1/v [InputField]: 1.842\n", dump);
		Assert.Contains("phy_gao_032/content/r0/c2/v [InputField]: 0.116\n", dump);
		Assert.Contains("phy_gao_032/content/r0/c3/v [InputField]: 15.915\n", dump);
		Assert.Contains("phy_gao_032/content/r0/Child5/Child0 [InputField]: 0.667\n", dump);
		// Dragged up past 30°, it springs open at 60°, and the next reading is refused.
		Lab.Run("hold phy_gao_032/kaiguan01", "pullw -0.02 0.05 0 4", "release", "wait 1");
		Assert.Equal(60f, lever.localEulerAngles.z, 3);
		Assert.False(phy_gao_032.instance.isClose01);
		Lab.Run("input phy_gao_032/content/r1/c4/input 1.5");
		Assert.Contains("Canvas/Message/TipMess [Text]: #73\n", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab032_ClampDroppedOffEveryWireBeforeAnyWasChosen_ShowsNoCurrentAndThrowsNothing()
	{
		Lab.Boot("phy_gao_032");
		Host.RunFrames(30);
		Lab.Run("hold phy_gao_032/kaiguan01", "pullw 0 -0.05 0 4", "release", "wait 1");
		Assert.True(phy_gao_032.instance.isClose01);
		// The wires lie at y 0; the clamp let go 0.1 above them picks none.
		Lab.Run("hold phy_gao_032/jiazi", "pullw 0 0.1 0 4", "release", "wait 5");
		Assert.False(phy_gao_032.instance.isRotate);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab033_ClipOnWire_ShowsResistanceAndFillsRow()
	{
		Lab.Boot("phy_gao_033");
		Host.RunFrames(30);
		Lab.Run("mouse phy_gao_033/jiazi", "wait 2");
		// R = rho * L / S = 1e-6 * 0.5 / (pi * 0.0001^2)
		Assert.Contains("phy_gao_033/resistanceText [TextMesh]: 15.9155Ω\n", Host.Dump());
		Lab.Run("input phy_gao_033/connect/r0/c1/input 15.92");
		var dump = Host.Dump();
		Assert.Contains("phy_gao_033/connect/r0/Child2/Child0 [InputField]: 0.50\n", dump);
		Assert.Contains("phy_gao_033/connect/r0/Child3/Child0 [InputField]: 3.14\n", dump);
		Assert.Contains("phy_gao_033/connect/r0/Child4/Child0 [InputField]: 0.16\n", dump);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab033_FirstClipDropOffEveryWire_SnapsToTheFirstWireAndReadsIt()
	{
		Lab.Boot("phy_gao_033");
		Host.RunFrames(30);
		// The wires lie at y 0; the clip let go 0.1 above them matches none and snaps onto the first.
		Lab.Run("hold phy_gao_033/jiazi", "pullw 0 0.1 0 4", "release", "wait 2");
		Assert.Contains("phy_gao_033/resistanceText [TextMesh]: 15.9155Ω\n", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab033_RecordBeforeClipOnWire_IsRefusedWithHint()
	{
		Lab.Boot("phy_gao_033");
		Host.RunFrames(30);
		Lab.Run("click phy_gao_033/RemeberButton");
		Assert.Contains("Canvas/Message/TipMess [Text]: 28\n", Host.Dump());
		Assert.False(phy_gao_033.instance.isRemeber);
		Assert.Equal(0, Host.ExceptionCount);
	}
}
