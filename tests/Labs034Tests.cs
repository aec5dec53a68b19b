// Labs 034-049: one test a lab's job, driven through its UI; a few more for refusals and edge cases the jobs rest on.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Every test follows the same path: Lab.Boot loads a lab scene, Host.RunFrames(30) lets it settle,
/// Lab.Run plays a script of UI and mouse commands, and the asserts read the lab's live fields or
/// the text of Host.Dump. Each test ends by checking that Host.ExceptionCount is 0, so an exception
/// thrown in any frame fails it even when every value matches.
/// </summary>
public class Labs034Tests
{
	/// <summary>
	/// Prefix of the step-message lines in Host.Dump; tests append a child name and " [Text]: "
	/// with the expected text.
	/// </summary>
	const string Step = "canvasTB/第一层/MessageBuZhou/";
	/// <summary>
	/// Prefix of the tip line in Host.Dump; the tests append the message and "\n", so the match
	/// covers the whole text and not just its start.
	/// </summary>
	const string Tip = "Canvas/Message/TipMess [Text]: ";

	[Fact]
	public void Lab034_ClosingBothSwitches_MetersReadCurrentAndTerminalVoltage()
	{
		Lab.Boot("phy_gao_034");
		Host.RunFrames(30);
		Lab.Run("mouse phy_gao_034/kaiguan01", "wait 5");
		// With only kaiguan01 closed the voltmeter text is checked whole, up to its newline.
		Assert.Contains("phy_gao_034/dianyaV [TextMesh]: TempString1308\n", Host.Dump());
		Lab.Run("mouse phy_gao_034/kaiguan02", "wait 5");
		string dump = Host.Dump();
		// Closing kaiguan02 as well changes both meters; the current and voltage lines come from
		// one dump, so they belong to the same frame.
		Assert.Contains("phy_gao_034/dianliuA [TextMesh]: 0.86TempString272\n", dump);
		Assert.Contains("phy_gao_034/dianyaV [TextMesh]: 5.14TempString271\n", dump);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab035_StepThree_ClipsOnTheBoxReadItsDecades()
	{
		Lab.Boot("phy_gao_035");
		Host.RunFrames(30);
		var lab = phy_gao_035.instance;
		// The step entry sets fenbu to 2 and moves position01 to positions[4]; Assert.Same checks
		// it is that very object and not an equal copy.
		Lab.Run("click #498/fenbuPC/Viewport/Content/#36764", "wait 2");
		Assert.Equal(2, lab.fenbu);
		Assert.Same(lab.positions[4], lab.position01);
		Assert.Contains(Step + "Text [Text]: 内容2\n", Host.Dump());
		// OFF -> Rx1K -> Rx100 -> Rx10; the clips, turned 180° for the box, drag mirrored onto its terminals at x 0.03 and -0.03.
		Lab.Run("mouse phy_gao_035/turnRight", "wait 20", "mouse phy_gao_035/turnRight", "wait 20", "mouse phy_gao_035/turnRight", "wait 20");
		// The two pulls go opposite ways because of the mirrored drag; jiazi01Num and jiazi02Num
		// record the terminal each clip lands on.
		Lab.Run("hold jiazi01", "pullw 0.02 0 0 5", "release", "wait 20", "hold jiazi02", "pullw -0.023 0 0 5", "release", "wait 2");
		Assert.Equal(1, lab.jiazi01Num);
		Assert.Equal(2, lab.jiazi02Num);
		// Rx10: r = 150, zero factor 1 + 0.003 * (-3) = 0.991; box at 0: 150 / 0.991 - 150 = 1.36.
		Assert.Contains("phy_gao_035/text [TextMesh]: 1.36Ω\n", Host.Dump());
		// One press on turnRightX10 and one on turnRightX1 take dianzu from 0 to 11, so the sum
		// becomes r + dianzu = 150 + 11 = 161.
		Lab.Run("mouse turnRightX10", "wait 5", "mouse turnRightX1", "wait 5");
		Assert.Equal(11f, lab.dianzu);
		Assert.Contains("phy_gao_035/text [TextMesh]: 12.46Ω\n", Host.Dump());   // 161 / 0.991 - 150
		// Every step test checks that fenbuPC.UpOrDown is 2 after its reading.
		Assert.Equal(2, lab.fenbuPC.UpOrDown);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab035_StepOne_DV10AcrossTheBulb_ReadsTheBattery()
	{
		Lab.Boot("phy_gao_035");
		Host.RunFrames(30);
		var lab = phy_gao_035.instance;
		// OFF -> DA100 -> DA10 -> DA1 -> DV2.5 -> DV10
		Lab.Run("mouse phy_gao_035/turnLeft", "wait 20", "mouse phy_gao_035/turnLeft", "wait 20", "mouse phy_gao_035/turnLeft", "wait 20");
		// Two more left turns move from DA1 through DV2.5 to DV10.
		Lab.Run("mouse phy_gao_035/turnLeft", "wait 20", "mouse phy_gao_035/turnLeft", "wait 20");
		Assert.Equal(phy_gao_035.XuanNiuGear.DV10, lab.xuanNiuGear);
		// Every test that clips across the bulb uses this pull pair: jiazi01 by -0.1 and jiazi02
		// by 0.005.
		Lab.Run("hold jiazi01", "pullw -0.1 0 0 5", "release", "wait 20", "hold jiazi02", "pullw 0.005 0 0 5", "release", "wait 2");
		Lab.Run("hold kaiguan01", "pullw 0 -0.05 0 4", "release", "wait 2");
		Assert.True(lab.isClose01);
		Assert.Equal(2, lab.fenbuPC.UpOrDown);
		// On DV10 the meter shows the full 3 V of the battery; the text has two decimals.
		Assert.Contains("phy_gao_035/text [TextMesh]: 3.00V\n", Host.Dump());
		// The needle reads voltage / range: 51.4 - 0.3 * 102.8 = 20.56 degrees.
		Lab.Run("wait 120");
		Assert.Equal(20.56f, lab.zhi_zhen.transform.localEulerAngles.z, 0.1f);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab035_StepTwo_MeterInTheGapOnDA100_LightsTheBulb()
	{
		Lab.Boot("phy_gao_035");
		Host.RunFrames(30);
		var lab = phy_gao_035.instance;
		// The step entry and a single left turn from OFF select DA100.
		Lab.Run("click #498/fenbuPC/Viewport/Content/#36744", "mouse phy_gao_035/turnLeft", "wait 20");
		Assert.Equal(phy_gao_035.XuanNiuGear.DA100, lab.xuanNiuGear);
		Lab.Run("hold jiazi01", "pullw -0.1 0 0 5", "release", "wait 20", "hold jiazi02", "pullw 0.005 0 0 5", "release", "wait 2");
		Assert.Contains("phy_gao_035/text [TextMesh]: 0mA\n", Host.Dump());   // switch still open
		Lab.Run("hold kaiguan01", "release", "wait 30");
		Assert.False(lab.isClose01);   // a plain click leaves the lever open at 60°
		Lab.Run("hold kaiguan01", "pullw 0 -0.05 0 4", "release", "wait 2");   // dragged down: shut
		Assert.True(lab.isClose01);
		// 3 / 58 * 1000 = 51.72 mA.
		Assert.True(lab.lightP.activeSelf);
		// voltage / dianzu * 1000 with dianzu 8 + 50 and the 3 V battery: inside DA100's 100 mA.
		Assert.Contains("phy_gao_035/text [TextMesh]: 51.72mA\n", Host.Dump());
		Assert.Equal(2, lab.fenbuPC.UpOrDown);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab035_StepFour_DiodeForwardOnRx1K_ReadsAndLights()
	{
		Lab.Boot("phy_gao_035");
		Host.RunFrames(30);
		var lab = phy_gao_035.instance;
		// A single right turn from OFF selects Rx1K, as the next test shows.
		Lab.Run("click #498/fenbuPC/Viewport/Content/#36784", "wait 2", "mouse phy_gao_035/turnRight", "wait 20");
		Lab.Run("hold jiazi01", "pullw -0.1 0 0 5", "release", "wait 20", "hold jiazi02", "pullw 0.005 0 0 5", "release", "wait 2");
		Assert.Equal(3, lab.fenbu);
		Assert.Equal(phy_gao_035.XuanNiuGear.Rx1K, lab.xuanNiuGear);
		// Rx1K: r = 15000, zero factor 1 + 0.003 * 10 = 1.03; dianzuEZ = 5000: 20000 / 1.03 - 15000 = 4417.48.
		Assert.Contains("phy_gao_035/text [TextMesh]: 4417.48Ω\n", Host.Dump());
		// The first child of lightDiedo is what lights when the diode conducts forward.
		Assert.True(lab.lightDiedo.transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal(2, lab.fenbuPC.UpOrDown);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab035_SelectorFromOffToRx1_ClipsOnTheBulbReadItsResistance()
	{
		Lab.Boot("phy_gao_035");
		Host.RunFrames(30);
		var lab = phy_gao_035.instance;
		// The first right turn from OFF gives Rx1K, and three more step through Rx100 and Rx10 to
		// Rx1.
		Lab.Run("mouse phy_gao_035/turnRight", "wait 20");
		Assert.Equal(phy_gao_035.XuanNiuGear.Rx1K, lab.xuanNiuGear);
		Lab.Run("mouse phy_gao_035/turnRight", "wait 20", "mouse phy_gao_035/turnRight", "wait 20", "mouse phy_gao_035/turnRight", "wait 20");
		Assert.Equal(phy_gao_035.XuanNiuGear.Rx1, lab.xuanNiuGear);
		Lab.Run("hold jiazi01", "pullw -0.1 0 0 5", "release", "wait 20", "hold jiazi02", "pullw 0.005 0 0 5", "release", "wait 2");
		// The same clip numbers as in step three: 1 for jiazi01 and 2 for jiazi02.
		Assert.Equal(1, lab.jiazi01Num);
		Assert.Equal(2, lab.jiazi02Num);
		// Rx1: r = 15, zero factor 1 + 0.003 * (-10) = 0.97; bulb dianzuB = 8: (15 + 8) / 0.97 - 15 = 8.71.
		Assert.Contains("phy_gao_035/text [TextMesh]: 8.71Ω\n", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab036_TwoRheostatPositions_GiveTwoPointsOfEOverRPlusR()
	{
		Lab.Boot("phy_gao_036");
		Host.RunFrames(30);
		var lab = phy_gao_036.instance;
		// Dragging dir down by 0.06 closes the switch (isKaiGuanOn), and RecordBtn stores the
		// first point.
		Lab.Run("hold phy_gao_036/dir", "pullw 0 -0.06 0 6", "release", "wait 2", "click Canvas/biao/RecordBtn");
		// huaDong is moved by 0.1 to change R; a second record and FitBtn follow, so the panel
		// holds both points.
		Lab.Run("hold phy_gao_036/huaDong", "pullw 0.1 0 0 4", "release", "wait 2", "click Canvas/biao/RecordBtn", "click Canvas/tu/FitBtn");
		var curve = phy_gao_036_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas;
		Assert.True(lab.isKaiGuanOn);
		Assert.Equal(1f, curve[0].fDataX, 4);     // R = 1: I = 1.5 / (1 + 0.5), U = 1
		Assert.Equal(1f, curve[0].fDataY, 4);
		Assert.Equal(0.6f, curve[1].fDataX, 4);   // R = 2: I = 1.5 / 2.5, U = 1.2
		Assert.Equal(1.2f, curve[1].fDataY, 4);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab037_PowerButton_TogglesSupplyAndBothSliders()
	{
		Lab.Boot("phy_gao_037");
		Host.RunFrames(30);
		// This lab is found as a component on its scene object and not through a static instance.
		var lab = Host.Find("phy_gao_037").GetComponent<phy_gao_037>();
		// The first press sets IsStart and both sliders to 1, and the second press sets both
		// sliders back to 0.
		Lab.Run("mouse XueShengDianYuan", "wait 2");
		Assert.True(Instance037.instance.IsStart);
		Assert.Equal(1f, lab.OpenSlider.value);
		Assert.Equal(1f, lab.OpenSliderVR.value);
		Lab.Run("mouse XueShengDianYuan", "wait 2");
		Assert.Equal(0f, lab.OpenSlider.value);
		Assert.Equal(0f, lab.OpenSliderVR.value);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab037_DiagramButtonShowingOpen_AllowsTheArrowsAndShowsClose()
	{
		Lab.Boot("phy_gao_037");
		Host.RunFrames(30);
		var lab = Host.Find("phy_gao_037").GetComponent<phy_gao_037>();
		var caption = Host.Find("Canvas-BeiJing").transform.Find("Text1-TuShi").GetComponent<Text>();
		// The captions are read from Lab3D.languagesDic, so the test checks the keys and works
		// with any loaded language.
		Assert.Equal(Lab3D.languagesDic["打开图示光效"], caption.text);
		// Each click flips IsAllowTuShiOpen and swaps the caption between the two keys.
		Lab.Run("click Canvas-BeiJing/Text1-TuShi");
		Assert.True(lab.IsAllowTuShiOpen);
		Assert.Equal(Lab3D.languagesDic["关闭图示光效"], caption.text);
		Lab.Run("click Canvas-BeiJing/Text1-TuShi");
		Assert.False(lab.IsAllowTuShiOpen);
		Assert.Equal(Lab3D.languagesDic["打开图示光效"], caption.text);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab038_ShowLines_RevealsTheSetOfThePoles()
	{
		Lab.Boot("phy_gao_038_old");
		Host.RunFrames(30);
		var lab = phy_gao_038_old.instance;
		// Both line materials start at alpha 0, which means hidden.
		Assert.Equal(0f, lab.lineMaterYi.color.a);
		Lab.Run("click MyCanvas/ShowLineBtn", "wait 2");
		Assert.Equal("ShowLine", lab.showLineText.text);
		Assert.Equal(1f, lab.lineMaterYi.color.a);
		// ChangeBtn swaps the shown set: lineMaterYi goes back to 0 and lineMaterTong comes up to
		// 1.
		Lab.Run("click MyCanvas/ChangeBtn", "wait 2");
		Assert.Equal(0f, lab.lineMaterYi.color.a);
		Assert.Equal(1f, lab.lineMaterTong.color.a);
		// A second ShowLineBtn click hides the set that is now shown (Tong) and changes the label.
		Lab.Run("click MyCanvas/ShowLineBtn", "wait 2");
		Assert.Equal("HideLine", lab.showLineText.text);
		Assert.Equal(0f, lab.lineMaterTong.color.a);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab039_Reversal_OpensSwitchThenRecloses_NeedlesTurn()
	{
		Lab.Boot("phy_gao_039");
		Host.RunFrames(30);
		var lab = phy_gao_039.instance;
		// targetDeg is the angle needle n0 aims for; it reads 180 before the reversal and 0 after
		// it.
		var needle = Host.Find("phy_gao_039/ciZhen/n0").GetComponent<phy_gao_039_CiZhenMgr>();
		// The slider command sets each value directly; once power and switch are on, the lab moves
		// to step2.
		Lab.Run("slider AllObj/Canvas/slider_DianYuan 1", "slider AllObj/Canvas/kaiGuan 1");
		Assert.Equal(phy_gao_039.Step.step2, lab.step);
		Assert.Equal(180f, needle.targetDeg);
		// The reversal opens kaiGuan at once (value 0) and moves the lab to step3.
		Lab.Run("click AllObj/Canvas/ChangeBtn");
		Assert.Equal(phy_gao_039.Step.step3, lab.step);
		Assert.Equal(0f, lab.kaiGuan.value);
		// After 40 frames the switch is closed again and the needle target has flipped to 0.
		Lab.Run("wait 40");
		Assert.Equal(1f, lab.kaiGuan.value);
		Assert.Equal(0f, needle.targetDeg);
		// Supply off and on again with the switch closed: the switch opens, recloses 0.5 s later, and the reversal works again.
		Lab.Run("slider AllObj/Canvas/slider_DianYuan 0", "slider AllObj/Canvas/slider_DianYuan 1");
		Assert.Equal(0f, lab.kaiGuan.value);
		Lab.Run("wait 40");
		Assert.Equal(1f, lab.kaiGuan.value);
		// A second reversal brings targetDeg back to 180, and the switch ends up closed again.
		Lab.Run("click AllObj/Canvas/ChangeBtn", "wait 40");
		Assert.Equal(1f, lab.kaiGuan.value);
		Assert.Equal(180f, needle.targetDeg);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab040_ClosedCircuit_SwingsWire_ExchangeReversesIt()
	{
		Lab.Boot("phy_gao_040");
		Host.RunFrames(30);
		var lab = phy_gao_040.instance;
		// After 60 frames the closed circuit has swung the wire past 7 degrees on one side.
		Lab.Run("slider Canvas/kaiguanD1 1", "slider Canvas/kaiguan1 1", "wait 60");
		Assert.Equal(1f, lab.vrkaiguanD.GetComponent<Slider>().value);
		Assert.True(lab.angle > 7);
		Assert.Equal(1, lab.buzhouNum);
		// Exchange clears isDianJi and opens kaiguan1 at once; after 120 frames it is closed again
		// and the wire swings past -7 degrees.
		Lab.Run("click Canvas/ExchangeBtn");
		Assert.False(lab.isDianJi);
		Assert.Equal(0f, lab.kaiguan1.GetComponent<Slider>().value);
		Lab.Run("wait 120");
		Assert.Equal(1f, lab.kaiguan1.GetComponent<Slider>().value);
		Assert.True(lab.angle < -7);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab041_Power_TurnsCoilsOpposite_DropdownMakesThemSame()
	{
		Lab.Boot("phy_gao_041");
		Host.RunFrames(30);
		var lab = phy_gao_041.instance;
		// After 30 frames from StartBtn the coils stand at 270 and 90 degrees, checked to 3
		// decimals.
		Lab.Run("click WorldCanvas/StartBtn", "wait 30");
		Assert.Equal("dy", lab.startText.text);
		Assert.Equal(270f, lab.left.localEulerAngles.y, 3);
		Assert.Equal(90f, lab.right.localEulerAngles.y, 3);
		// The chosen option names the connection the coils show: opposite (yx) at start, same (tx) once picked.
		Assert.False(lab.isTongXiang);
		Assert.Contains("WorldCanvas/dropDown [Dropdown]: " + Lab3D.languagesDic["yx"] + "\n", Host.Dump());
		Assert.Equal(Lab3D.languagesDic["yx"], lab.dropDown.transform.GetChild(0).GetComponent<Text>().text);
		// Choosing option 1 sets isTongXiang, copies the index to vrdropDown, and after 45 frames
		// the coils' angles have swapped.
		Lab.Run("dropdown WorldCanvas/dropDown 1", "wait 45");
		Assert.True(lab.isTongXiang);
		Assert.Equal(1, lab.vrdropDown.value);
		Assert.Contains("WorldCanvas/dropDown [Dropdown]: " + Lab3D.languagesDic["tx"] + "\n", Host.Dump());
		Assert.Contains("WorldCanvasVr/vrdropDown [Dropdown]: " + Lab3D.languagesDic["tx"] + "\n", Host.Dump());
		Assert.Equal(90f, lab.left.localEulerAngles.y, 3);
		Assert.Equal(270f, lab.right.localEulerAngles.y, 3);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab042_PlayBeforeZeroing_IsRefused_AfterZeroingTheMagnetSwingsThePointer()
	{
		Lab.Boot("phy_gao_042");
		Host.RunFrames(30);
		var lab = phy_gao_042.instance;
		// Play is refused before zeroing: isPlay stays false and tip "hint 1" shows.
		Lab.Run("click UI_2D/UI/ButtonPlay");
		Assert.False(lab.isPlay);
		Assert.Contains(Tip + "hint 1\n", Host.Dump());
		Lab.Run("click UI_2D/UI/ButtonTiaoLing", "wait 30", "click UI_2D/UI/ButtonPlay", "wait 15");
		Assert.Equal(0.22f, lab.ciTie.position.y, 4);   // 0.09 + PingPong(t * 0.1, 0.18) at t = 1.3 s
		// At y = 0.22: |0.18 - 0.22| = 0.04, 0.07 - 0.04 = 0.03, 0.03 * 50 = 1.5, negated to -1.5.
		Assert.Equal(-1.5f, lab.speed, 3);   // rising: -(0.07 - |0.18 - y|) * 50
		// 90 + 120 * 1.5 / 5 = 126, so once the pointer has moved far enough the angle is above
		// 120.
		Assert.True(lab.rotation.localEulerAngles.z > 120);   // towards 90 + 120 * 1.5 / 5
		// Taking apart is refused while playing: isChaiXie stays false and "stop hint" shows.
		Lab.Run("click UI_2D/UI/ButtonChaiXie");
		Assert.False(lab.isChaiXie);
		Assert.Contains(Tip + "stop hint\n", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab043_PartsInOrderAndSwitch_SpinTheLiquid()
	{
		Lab.Boot("phy_gao_043");
		Host.RunFrames(30);
		var lab = phy_gao_043.instance;
		// Meeting part #65054 first leaves yuanHuanOn false; the parts count only in the order
		// #65040, #65054, #65074.
		Lab.Run("meet phy_gao_043/peiYangMing/part #65054");
		Assert.False(lab.yuanHuanOn);
		Lab.Run("meet phy_gao_043/peiYangMing/part #65040", "meet phy_gao_043/peiYangMing/part #65054", "meet phy_gao_043/peiYangMing/part #65074");
		Lab.Run("slider Canvas/startSlider 1", "wait 60");
		Assert.True(lab.peiYangMingOn && lab.yuanHuanOn && lab.middleOn);
		Assert.Equal(1f, lab.vrstartSlider.value);
		Assert.Equal(4, lab.buZhouNum);
		Assert.Equal(3.05f, lab.rotationSpeed, 3);
		Assert.True(lab.rotation.localEulerAngles.y > 0);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab044_MagnetInPlace_BendsBeamByKnob_RotateFlipsIt()
	{
		Lab.Boot("phy_gao_044");
		Host.RunFrames(30);
		var lab = phy_gao_044.instance;
		// Power, switch, a half slider and putButton; the next two asserts show the VR controls
		// follow the desktop ones.
		Lab.Run("slider Canvas/dianyuanKaiguan01 1", "slider Canvas/kaiguan01 1", "slider Canvas/slider 0.5", "click Canvas/putButton", "wait 2");
		Assert.Equal(1f, lab.vrdianyuankaiguan.value);
		Assert.Equal(0.5f, lab.vrSlider.value);
		Assert.Equal(10f, lab.cichangB);
		// With B = 10 the factor B/10 is 1: -0.0015 + 0.0056 = 0.0041.
		Assert.Equal(0.0041f, lab.moveY, 6);   // (-90/60000 + 0.0056) * B/10
		// RotateBtn negates moveY and moves buzhouNum to 3.
		Lab.Run("click Canvas/RotateBtn", "wait 2");
		Assert.Equal(-0.0041f, lab.moveY, 6);
		Assert.Equal(3, lab.buzhouNum);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab045_Voltage_SetsSpeedLabel_NextStepFollowsAfterTwoSeconds()
	{
		Lab.Boot("phy_gao_045");
		Host.RunFrames(30);
		var lab = phy_gao_045.instance;
		Lab.Run("slider Canvas/dianYuan 1", "wait 5");
		Assert.Equal(phy_gao_045.Step.step2, lab.step);
		// curSpeed is 250 times the suDu value: 0.6 gives 150, 0.4 gives 100 and 1 gives 250.
		Lab.Run("slider Canvas/suDu 0.6");
		Assert.Equal(150f, lab.curSpeed);
		// The label joins the text key and the speed with no separator.
		Assert.Equal("yaogun_37150", lab.suDu.transform.GetChild(0).GetComponent<Text>().text);
		Assert.Contains(Step + "err1 [Text]: yaogun_21\n", Host.Dump());
		// After 125 frames the step message has moved on from yaogun_21 to yaogun_23.
		Lab.Run("wait 125");
		Assert.Contains(Step + "err1 [Text]: yaogun_23\n", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab045_BeamCircle_FollowsVoltageAndField()
	{
		Lab.Boot("phy_gao_045");
		Host.RunFrames(30);
		var lab = phy_gao_045.instance;
		Lab.Run("slider Canvas/dianYuan 1", "slider Canvas/suDu 1", "slider Canvas/fangXiang 1", "slider Canvas/qiangDu 1", "wait 2");
		// r = k (v/2 + 125) / (B/100) = 0.00025 * 250 / 2.4; the whole circle fits in the bulb and ends at 350 degrees: x = r sin 10
		Assert.Equal(0.026042f * 0.173648f, lab.particle.localPosition.x, 5);
		Lab.Run("slider Canvas/suDu 0.4", "wait 2");
		Assert.Equal(0.018229f * 0.173648f, lab.particle.localPosition.x, 5);   // v = 100: 0.00025 * 175 / 2.4
		// qiangDu 0.2 gives B/100 = 0.48, so r = 0.00025 * 175 / 0.48 = 0.0911.
		Lab.Run("slider Canvas/qiangDu 0.2", "wait 2");
		Assert.Equal(0.1f, lab.particle.localPosition.magnitude, 2);   // r = 0.091 > 0.09: the arc ends on the bulb wall (radius 0.1)
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab046_TwentyDivisionCaliper_RefusesWrongRangeAndAutoFillsTheRest()
	{
		Lab.Boot("phy_gao_046");
		Host.RunFrames(30);
		var range = Host.Find("Canvas/Input_ZC_LiangCheng").GetComponent<InputField>();
		// A range of 65mm is refused with the tip, and 10 frames later the field is cleared.
		Lab.Run("mouse #65966", "input Canvas/Input_ZC_LiangCheng 65mm");
		Assert.Contains(Tip + "小数部分读数，貌似没有读准，找被测物挪游标\n", Host.Dump());
		Lab.Run("wait 10");
		Assert.Equal("", range.text);
		// 50mm is accepted, and the range field then stops taking input.
		Lab.Run("input Canvas/Input_ZC_LiangCheng 50mm");
		Assert.False(range.interactable);
		// AutoCanShuBtn fills the division value and moves the step text on.
		Lab.Run("click Canvas/AutoCanShuBtn");
		Assert.Equal("0.95mm", Host.Find("Canvas/Input_YBC_DivisionValue").GetComponent<InputField>().text);
		Assert.Contains(Step + "Text [Text]: 4、重设游标尺参数（布周醒目的蓝框和铜杯碰金属管知道游标当前判定位置）\n", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab046_ReadingBeforeFastening_IsRefused_ResetHidesHintNotCanvas()
	{
		Lab.Boot("phy_gao_046");
		Host.RunFrames(30);
		// A reading typed before the cup is fastened brings up the tip.
		Lab.Run("input Data_Table_WaiJing/KD_IF_1 5");
		Assert.Contains(Tip + "先進固后读数，避免测量过程中铜杯移动\n", Host.Dump());
		// WJBtn hides only the Message object, not the whole Canvas.
		Lab.Run("click Canvas/WJBtn", "wait 2");
		Assert.False(Host.Find("Canvas/Message").activeSelf);
		Assert.True(Host.Find("Canvas").activeSelf);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab047_Ratchet_MovesSpindle_ReadingsRefusedUntilLocked()
	{
		Lab.Boot("phy_gao_047");
		Host.RunFrames(30);
		// This lab's component sits on the MainScripts object.
		var lab = Host.Find("MainScripts").GetComponent<phy_gao_047>();
		float x0 = lab.MoveObj.transform.localPosition.x;
		// Setting the slider to 200000 moves MoveObj 0.002 in -x, and Slider_LXCWQVR follows the
		// value.
		Lab.Run("slider UIBuJu/Slider_xiandingyiwei 200000", "click UICanvas/CanShu_LXCWQ/AutoCanShuBtn");
		Assert.Equal(x0 - 0.002f, lab.MoveObj.transform.localPosition.x, 6);
		Assert.Equal(200000f, lab.Slider_LXCWQVR.value);
		Assert.Contains(Step + "err1 [Text]: GAO_StorageST_3Title\n", Host.Dump());
		// A reading typed before the lock is refused with the tip and the field is emptied.
		Lab.Run("input UICanvas/DiaLoguePanel/GDKD/IF_One 1");
		Assert.Contains(Tip + "VR_WANGSHANWEI_UI_Biao2_L4_TS4\n", Host.Dump());
		Assert.Equal("", Host.Find("UICanvas/DiaLoguePanel/GDKD/IF_One").GetComponent<InputField>().text);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab048_PartThree_PowerWithSwitchClosed_KicksTheNeedle()
	{
		Lab.Boot("phy_gao_048");
		Host.RunFrames(30);
		var lab = phy_gao_048.instance;
		// The BuZhou_4 entry shows part `three` and sets buZhouNum to 4; powering up then moves it
		// to 5.
		Lab.Run("click Canvas_ShiDaiShu/fenBu/Viewport/Content/BuZhou_4", "wait 2");
		Assert.True(lab.three.gameObject.activeSelf);
		Assert.Equal(4, lab.buZhouNum);
		Lab.Run("slider Canvas/startSlider 1", "slider Canvas/dianYuanSlider 1");
		Assert.Equal(1f, lab.vrdianYuanSlider.value);
		// One frame after the kick: -80 + 150 / 60 = -77.5.
		Assert.Equal(-80f + 150f / 60, lab.speed, 3);   // the kick, then easing back at 150/s
		Assert.Equal(5, lab.buZhouNum);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab049_Record_SamplesTheNeedleOverTimeWhileTheMagnetIsPulled_ClearResetsIt()
	{
		Lab.Boot("phy_gao_049");
		Host.RunFrames(30);
		var lab = phy_gao_049.instance;
		var data = phy_gao_049_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas;
		// Recording starts before the drag; pulling ciTie down 0.12 over the drag gives 8 samples.
		Lab.Run("click Canvas_main/RecordBtn", "hold ciTie", "pullw 0 -0.12 0 6");
		var last = data[data.Count - 1];
		Assert.Equal(8, data.Count);
		// The last sample's x is the lab's clock, startTime.
		Assert.Equal(lab.startTime, last.fDataX, 4);
		Assert.Equal((lab.rotation.localEulerAngles.z - 90) / 35 * 30, last.fDataY, 3);   // pulled down: the needle below 90
		Assert.True(last.fDataY < -10);
		var body = phy_gao_049_DataSetting.instance.panelSetting.gmePanelBody.transform;
		int dots = 0, lines = 0;
		RectTransform lastDot = null;
		foreach (Transform c in body)
		{
			if (c.name.StartsWith("BL_")) { dots++; lastDot = c.GetComponent<RectTransform>(); }
			if (c.name.StartsWith("Line_")) lines++;
		}
		Assert.Equal(8, dots);   // draw type "点连线": a dot a sample, a line between each two
		Assert.Equal(7, lines);
		Assert.Equal(last.fDataX * 20 - 50, lastDot.anchoredPosition.x, 3);   // x·20 px per 1 s from −50
		Assert.Equal(last.fDataY * 13 / 10 - 2, lastDot.anchoredPosition.y, 3);   // y·13 px per 10 from −2
		Assert.Equal(2, lab.buZhouNum);
		// These values are saved while the magnet is pulled 0.12, so the second identical pull can
		// be compared with them.
		float speed = lab.speed, needle = lab.rotation.localEulerAngles.z;
		// Release, stop recording, then Clear: startTime goes back to 0 and the curve is empty.
		Lab.Run("release", "click Canvas_main/RecordBtn", "click Canvas_main/ClearBtn", "wait 1");
		Assert.Equal(0f, lab.startTime);
		Assert.Empty(phy_gao_049_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas);
		// Pulled past the desk it is let go at its reset pose, upright at 0.3 as it started; pulled again it follows the drag.
		Lab.Run("hold ciTie", "pullw 0 -0.4 0 5", "release", "wait 120");
		Assert.Equal(new Vector3(0, 0.3f, 0), lab.ciTie.position);
		// The same pull after the reset gives the same speed and needle angle, so the result
		// depends on the drag and not on what came before.
		Lab.Run("hold ciTie", "pullw 0 -0.12 0 6");
		Assert.Equal(speed, lab.speed, 4);
		Assert.Equal(needle, lab.rotation.localEulerAngles.z, 0.1f);
		// The release ends the held drag before the test finishes.
		Lab.Run("release");
		Assert.Equal(0, Host.ExceptionCount);
	}
}
