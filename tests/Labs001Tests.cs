// Labs 001-010: one test a lab's job, driven through its UI; a few more for refusals the jobs rest on.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Every test boots one lab scene, lets it settle for some frames, drives it with scripted clicks,
/// drags, slider moves or typed input, and ends by requiring that no exception was logged.
/// </summary>
public class Labs001Tests
{
	[Fact]
	public void Lab001_TimerSwitchWithNoTape_IsTurnedBackOffWithHint()
	{
		Lab.Boot("phy_gao_001");
		Host.RunFrames(30);
		// Turning the timer on before any tape is pulled is refused: the hint shows, the slider
		// goes back to 0 and isStart stays false.
		Lab.Run("slider Canvas/startSlider 1");
		Assert.Contains("Canvas/Message/TipMess [Text]: #111", Host.Dump());
		Assert.Equal(0f, Host.Find("Canvas/startSlider").GetComponent<Slider>().value);
		Assert.False(phy_gao_001.instance.isStart);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab001_TapePulledThroughRunningTimer_GetsSpacedDots()
	{
		Lab.Boot("phy_gao_001");
		Host.RunFrames(30);
		// The tape is pulled 0.5 with the timer off, then the timer is switched on and the tape
		// pulled back 0.45 over 30 frames, so dots come only from the second pull.
		Lab.Run("hold zhiDai", "pullw 0.5 0 0 10", "release", "slider Canvas/startSlider 1", "hold zhiDai", "pullw -0.45 0 0 30", "release", "wait 5");
		var dots = phy_gao_001.instance.dotTra;
		// The dots are parented to the tape, so they move with it.
		Assert.Same(phy_gao_001.instance.zhiDai, dots.parent);
		Assert.Equal(18, dots.childCount);
		// Mean spacing over the 17 gaps between the first and the 18th dot, to three decimals.
		Assert.Equal(0.021f, (dots.GetChild(17).localPosition.x - dots.GetChild(0).localPosition.x) / 17, 3);
		Assert.Contains("Canvas/Message/TipMess [Text]: #418", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab001_DistanceTypedBeforeChoosingPoints_IsCleared()
	{
		Lab.Boot("phy_gao_001");
		Host.RunFrames(30);
		Lab.Run("input DistanceInput 0.050");
		// A distance typed before any points are chosen is wiped from the field.
		Assert.Equal("", Host.Find("DistanceInput").GetComponent<InputField>().text);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab002_PushThroughBothGates_ShowsGateTimesAndSpeeds()
	{
		Lab.Boot("phy_gao_002");
		Host.RunFrames(30);
		var lab = phy_gao_002.instance;
		Lab.Run("click Canvas/FenBu2", "wait 150", "click Canvas/PlayAndStop", "wait 300", "click Canvas/PlayAndStop", "wait 300");
		// A 0.02 plate passing at 0.2 gives 0.02 / 0.2 * 1000 = 100 on the timer, and the
		// read-back value must be within 0.15 of it.
		Assert.InRange(Timer002(lab) - 0.02f / 0.2f * 1000f, -0.15f, 0.15f);
		// A reset while paused at the gate edge ends the run; the next press returns the glider.
		Lab.Run("click Canvas/button_HuaKuai", "wait 2", "click Canvas/button_HuaKuai", "wait 200");
		AtStart002(lab, lab.go_HandPush, "推动");
		Lab.Run("click Canvas/PlayAndStop", "wait 300", "click Canvas/PlayAndStop", "wait 300", "click Canvas/PlayAndStop", "wait 300", "click Canvas/PlayAndStop", "wait 300");
		Assert.InRange(Timer002(lab) - 0.02f / 0.2f * 1000f, -0.15f, 0.15f);
		// At slider 0 the test expects a speed of 0.2, so each 0.005 plate crossing takes 0.005 /
		// 0.2 * 1000 = 25 at both gates.
		Lab.Run("click Canvas/FenBu3", "wait 150", "slider Canvas/slider_HuaKuai 0", "click Canvas/button_HuaKuai", "wait 500");
		Assert.InRange(lab.time_Left - 0.005f / 0.2f * 1000f, -0.15f, 0.15f);
		Assert.InRange(lab.time_Right - 0.005f / 0.2f * 1000f, -0.15f, 0.15f);
		Assert.Contains("panel_InfoVR/Child2 [Text]: V0 = 0.20", Host.Dump());
		Lab.Run("click Canvas/button_HuaKuai", "wait 200");
		AtStart002(lab, lab.go_HandPush, "推动");
		// At slider 1 the expected speed is 0.8, which cuts both crossings to 6.25.
		Lab.Run("slider Canvas/slider_HuaKuai 1", "click Canvas/button_HuaKuai", "wait 300");
		Assert.InRange(lab.time_Left - 0.005f / 0.8f * 1000f, -0.15f, 0.15f);
		Assert.InRange(lab.time_Right - 0.005f / 0.8f * 1000f, -0.15f, 0.15f);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab002_GliderClickedAfterPrincipleRun_ResetsLikeTheButton()
	{
		Lab.Boot("phy_gao_002");
		Host.RunFrames(30);
		var lab = phy_gao_002.instance;
		Lab.Run("click Canvas/FenBu2", "wait 150", "click Canvas/PlayAndStop", "wait 300");
		// The start click and four more PlayAndStop clicks end the run with the glider in Stop and
		// child 12 of the diagram shown.
		for (int i = 0; i < 4; i++) Lab.Run("click Canvas/PlayAndStop", "wait 300");
		Assert.Equal(phy_gao_002.HuaKuaiState.Stop, lab.state_HuaKuai);
		Assert.True(lab.panel_ShiYiTu.GetChild(12).gameObject.activeSelf);
		// The principle step's reset also clears the diagram of the run.
		Lab.Run("mouse go_HuaKuai", "wait 200");
		AtStart002(lab, lab.go_HandPush, "推动");
		Assert.False(lab.panel_ShiYiTu.GetChild(12).gameObject.activeSelf);
		Assert.False(lab.panel_ShiYiTu.GetChild(3).gameObject.activeSelf);
		Assert.Equal(0, Host.ExceptionCount);
	}

	// After a reset the glider waits at its run's start with its hand, the button showing the next action.
	static void AtStart002(phy_gao_002 lab, GameObject hand, string label)
	{
		// Wait is the only state in which the release methods act on a hand click.
		Assert.Equal(phy_gao_002.HuaKuaiState.Wait, lab.state_HuaKuai);
		Assert.Equal(lab.startPos_HuaKuai, lab.go_HuaKuai.transform.position);
		Assert.True(hand.activeSelf);
		Assert.Contains("Canvas/button_HuaKuai/Text [Text]: " + label, Host.Dump());
	}

	[Fact]
	public void Lab002_GliderTakenInHandAndReleased_TimesTheTiltedRun_LevelledOpensTheFineRun()
	{
		Lab.Boot("phy_gao_002");
		Host.RunFrames(30);
		var lab = phy_gao_002.instance;
		// The air switch is turned on first; while isOn_KaiGuan is false a glider click only gives
		// a hint instead of taking the glider in hand.
		Lab.Run("slider Canvas/slider_KaiGuan 1", "hold go_HuaKuai", "release", "wait 150");
		Transform screw = lab.tr_TiaoPing.transform;
		// Height above 0.057, the same offset Update_ClickUpDown passes to Atan2.
		float rise = screw.localPosition.y - 0.057f;
		// While the screw is held, every frame after the press frame recomputes curDeg_DaoGui from
		// its new height.
		Lab.Run("hold phy_gao_002/tr_TiaoPing", "pullw 0 -0.03 0 10", "release", "click Canvas/button_HuaKuai", "wait 200");
		// The screw must drop between 0.02 and 0.03, not necessarily the whole 0.03 drag.
		Assert.InRange(rise - (screw.localPosition.y - 0.057f), 0.02f, 0.03f);
		// The test takes the rail length as 0.666, so the angle is atan2(rise, 0.666) in degrees;
		// a rise of 0.0116 gives about 1 degree.
		Assert.Equal(Mathf.Atan2(screw.localPosition.y - 0.057f, 0.666f) * Mathf.Rad2Deg, lab.curDeg_DaoGui, 3);
		Assert.Contains("MessageBuZhou/err1 [Text]: #25", Host.Dump());
		// Along a tilted rail the glider accelerates at g·sin θ, here with g = 9.81 and the tilt's
		// sign dropped.
		float acc = 9.81f * Mathf.Sin(Mathf.Abs(lab.curDeg_DaoGui) * Mathf.Deg2Rad);
		Assert.InRange(Timer002(lab) - PassMs002(0.2523f, 0.005f, acc), -0.2f, 0.2f);
		// ZheGuangPian2 swaps in the 0.02 plate at the same distance, and the next expected time
		// uses it.
		Lab.Run("click Canvas/button_HuaKuai", "wait 150", "click Canvas/ZheGuangPian2", "click Canvas/button_HuaKuai", "wait 200");
		Assert.InRange(Timer002(lab) - PassMs002(0.2523f, 0.02f, acc), -0.2f, 0.2f);
		Lab.Run("click Canvas/button_HuaKuai", "wait 150", "click Canvas/ZheGuangPian0");
		// Presses the down button until the angle is at most 0.1 degree, capped at 200 presses;
		// each press moves one coarse or fine step and is clamped as in Update_ClickUpDown.
		for (int i = 0; i < 200 && lab.curDeg_DaoGui > 0.1f; i++)
			Lab.Run("hold phy_gao_002/tr_TiaoPingDown", "release", "wait 20");
		Lab.Run("click Canvas/button_HuaKuai", "wait 100", "click Canvas/button_XiTiao", "wait 200", "click Canvas/button_HuaKuai", "wait 400");
		// Negating the leftover angle means a tilt slightly above 0 yields a small negative
		// acceleration for the pushed run.
		float levelledAcc = 9.81f * Mathf.Sin(-lab.curDeg_DaoGui * Mathf.Deg2Rad);
		// Gates at 0.4 and 1 from the start, with the glider pushed off at 0.5.
		Assert.InRange(lab.time_Left - PassMs002(0.4f, 0.005f, levelledAcc, 0.5f), -0.2f, 0.2f);
		Assert.InRange(lab.time_Right - PassMs002(1f, 0.005f, levelledAcc, 0.5f), -0.2f, 0.2f);
		Assert.Contains("Canvas/Message/TipMess [Text]: #124", Host.Dump());
		Lab.Run("click Canvas/button_HuaKuai", "wait 200");
		AtStart002(lab, lab.go_HandPush, "推动");
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab002_AcceleratedRun_ShowsGateTimesSpeedsAndAcceleration()
	{
		Lab.Boot("phy_gao_002");
		Host.RunFrames(30);
		var lab = phy_gao_002.instance;
		Lab.Run("click Canvas/FenBu4", "wait 150", "click Canvas/button_HuaKuai", "wait 400");
		// The accelerated run expects m_FaMa / (m_FaMa + 200) as its acceleration; an m_FaMa of 20
		// would give 20 / 220 ≈ 0.091.
		float a = lab.m_FaMa / (lab.m_FaMa + 200f);
		Assert.InRange(lab.time_Left - PassMs002(0.4f, 0.005f, a), -0.2f, 0.2f);
		Assert.InRange(lab.time_Right - PassMs002(1f, 0.005f, a), -0.2f, 0.2f);
		string dump = Host.Dump();
		Assert.Contains("go_Data/Child3 [TextMesh]: = 1.910", dump);
		Assert.Contains("panel_InfoVR/Child2 [Text]: V0 = 0.24", dump);
		Assert.Contains("panel_InfoVR/Child4 [Text]: V = 0.38", dump);
		Assert.Contains("panel_InfoVR/Child6 [Text]: A = 0.07 ", dump);
		Lab.Run("click Canvas/button_HuaKuai", "wait 150");
		// The holding hand and its label return because Update_ClickHand sends the holding hand to
		// the release methods only in the coarse and acceleration steps.
		AtStart002(lab, lab.go_HandStay, "释放");
		Assert.True(lab.go_Lines.activeSelf);
		Lab.Run("click Canvas/ZheGuangPian2", "click Canvas/button_HuaKuai", "wait 400");
		a = lab.m_FaMa / (lab.m_FaMa + 200f);
		Assert.InRange(lab.time_Left - PassMs002(0.4f, 0.02f, a), -0.2f, 0.2f);
		Assert.InRange(lab.time_Right - PassMs002(1f, 0.02f, a), -0.2f, 0.2f);
		Assert.Equal(0, Host.ExceptionCount);
	}

	// Time (ms) for a shading plate of length L to pass a gate at distance x, starting at speed v0 with acceleration a.
	static float PassMs002(float x, float L, float a, float v0 = 0f) => (Mathf.Sqrt(v0 * v0 + 2 * a * (x + L / 2)) - Mathf.Sqrt(v0 * v0 + 2 * a * (x - L / 2))) / a * 1000f;

	// The four-digit timer of lab 002 read back from its lit segments (record_Numbers) and decimal points.
	static float Timer002(phy_gao_002 lab)
	{
		// The reading is rebuilt as text digit by digit, then parsed.
		string s = "";
		GameObject[] points = { lab.point1.gameObject, lab.point2.gameObject, lab.point3.gameObject };
		for (int c = 0; c < 4; c++)
		{
			Transform digit = lab.go_Num_JiShi.transform.GetChild(c);
			for (int n = 0; n < 10; n++)
			{
				bool lit = true;
				// A digit reads as n only when all seven segment children match row n of
				// record_Numbers; the first matching row wins, and a digit matching no row adds
				// nothing.
				for (int i = 0; i < 7; i++) lit &= digit.GetChild(i).gameObject.activeSelf == lab.record_Numbers[n, i];
				if (lit) { s += n; break; }
			}
			// Point c sits after digit c, so digits 1, 0, 0, 0 with only point 2 active read
			// "100.0".
			if (c < 3 && points[c].activeSelf) s += ".";
		}
		// Invariant culture keeps "." as the decimal separator whatever the machine's locale.
		return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
	}

	[Fact]
	public void Lab002_AirSwitchOffWhileGliderMoves_IsRefusedAndSnapsBack()
	{
		Lab.Boot("phy_gao_002");
		Host.RunFrames(30);
		// The switch is moved to 0 five frames into FenBu3 while the glider moves; the refusal
		// leaves both the screen and VR sliders at 1.
		Lab.Run("click Canvas/FenBu3", "wait 5", "slider Canvas/slider_KaiGuan 0");
		string dump = Host.Dump();
		Assert.Contains("MessageBuZhou/err1 [Text]: #97", dump);
		Assert.Contains("Canvas/button_HuaKuai/Text [Text]: 推动", dump);
		Assert.Contains("Canvas/Message/TipMess [Text]: #125", dump);
		Assert.Equal(1f, phy_gao_002.instance.slider_KaiGuan.value);
		Assert.Equal(1f, phy_gao_002.instance.slider_KaiGuanVR.value);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab003_Release_DrivesCartForHalfASecond()
	{
		Lab.Boot("phy_gao_003");
		Host.RunFrames(30);
		var lab = phy_gao_003.instance;
		Lab.Run("click Canvas/ReleaseButton", "wait 10");
		Assert.True(lab.isMove);
		float v = lab.car.GetComponent<Rigidbody>().velocity.x;
		// Ten frames after release the cart moves in −x at under 0.0098 per second.
		Assert.True(v > -0.0098f && v < 0f);
		Host.RunFrames(30);
		// 30 more frames, half a second at the host's 60 frames a second, end the drive.
		Assert.False(lab.isMove);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab003_FitBeforeTableIsDone_IsRefusedWithHint()
	{
		Lab.Boot("phy_gao_003");
		Host.RunFrames(30);
		// Fitting while the table is still empty is refused and isNihe stays false.
		Lab.Run("click Canvas/NiheButton");
		Assert.Contains("Canvas/Message/TipMess [Text]: #39518", Host.Dump());
		Assert.False(phy_gao_003.instance.isNihe);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab004_FullAir_IronLosesSpeedAt95PercentOfG()
	{
		Lab.Boot("phy_gao_004");
		Host.RunFrames(10);
		Lab.Run("slider canvas/AirCoe 1", "slider canvas/Speed 1", "click canvas/StartStop", "wait 5");
		float v0 = IronCtrl.instance.ironSpeed;
		Host.RunFrames(60);
		// 60 frames are one second, so the speed must fall by 9.8 × 0.95 = 9.31 over them.
		Assert.Equal(-9.8f * 0.95f, IronCtrl.instance.ironSpeed - v0, 2);
		Assert.Contains("phy_gao_004/airCoeText1 [Text]: 101.325Pa", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab004_AirSliders_SetWoodBlocksDragWhileFalling()
	{
		Lab.Boot("phy_gao_004");
		Host.RunFrames(10);
		Lab.Run("slider canvas/AirCoe 1", "slider canvas/AirCoe2 0.5", "click canvas/StartStop", "wait 5");
		Assert.Equal(0.9f, WoodCtrl.instance.dragIndex, 4);    // 0.9 + (1 - 1) * 0.1
		Assert.Equal(0.9f, WoodCtrl2.instance.dragIndex, 4);   // 0.9 + (1 - 0.5 * 2) * 0.1
		Lab.Run("slider canvas/AirCoe 0", "wait 2");
		// With AirCoe back at 0 the first block's factor becomes 0.9 + (1 − 0) × 0.1 = 1.
		Assert.Equal(1f, WoodCtrl.instance.dragIndex, 4);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab005_RulerNotCaughtAfterCountdown_FailsWithScore()
	{
		Lab.Boot("phy_gao_005");
		Host.RunFrames(10);
		Lab.Run("click Canvas/StartButton", "wait 150");
		Assert.Contains("Canvas/StartButton/countDown [Text]: 79", Host.Dump());
		Assert.DoesNotContain("chengji/Child0", Host.Dump());
		// 250 more frames let the countdown run out with no catch.
		Host.RunFrames(250);
		Assert.Contains("Canvas/Message/TipMess [Text]: 8\n", Host.Dump());
		Assert.Contains("gangchi/chengji/Child0 [Text]: 81", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab005_CatchDuringCountdown_IsRefusedWithHint()
	{
		Lab.Boot("phy_gao_005");
		Host.RunFrames(10);
		// The second click 30 frames in falls inside the countdown, so isStart is left false.
		Lab.Run("click Canvas/StartButton", "wait 30", "click Canvas/StartButton");
		Assert.Contains("Canvas/Message/TipMess [Text]: 34\n", Host.Dump());
		Assert.False(StartButton.instance.isStart);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab006_DropBall_LocksFrictionAndTakesStrobePictures()
	{
		Lab.Boot("phy_gao_006");
		Host.RunFrames(10);
		// 59 frames after the drop ten strobe pictures exist and the friction slider is locked.
		Lab.Run("slider Canvas/frictionSlider 0.6", "click Canvas/dropBallButton", "wait 59");
		Assert.Equal(0.03f, phy_gao_006.instance.frictionPhysicMaterial.dynamicFriction, 5);
		Assert.True(phy_gao_006.instance.isDroping);
		Assert.False(Host.Find("Canvas/frictionSlider").GetComponent<Slider>().interactable);
		Assert.Equal(10, phy_gao_006.instance.pictureTra.childCount);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab007_TwoHolesPunchedAndHungInTurn_DrawBothLinesAndShowCentre()
	{
		Lab.Boot("phy_gao_007");
		Host.RunFrames(10);
		Assert.Equal(4, phy_gao_007.instance.boardNum);   // Random.Range(1, 6) from seed 0: 1 + (int)(0.7262·5)
		Lab.Run("click Canvas/ֹ", "mouse board04/Kong1", "meet board04/Kong1 DaKongBuShiBan trigger", "wait 10", "click Canvas/ֹ");
		Assert.Contains("Canvas/Message/TipMess [Text]: 42\n", Host.Dump());   // one hole: punching goes on
		Assert.True(phy_gao_007.instance.isDaKong);
		Lab.Run("mouse board04/Kong2", "meet board04/Kong2 DaKongBuShiBan trigger", "wait 10", "click Canvas/ֹ");
		var board = phy_gao_007_Board.instance;
		Assert.Equal(2, board.kongNum);
		Assert.False(phy_gao_007.instance.isDaKong);
		Transform kong1 = Host.Find("board04/Kong1").transform, kong2 = Host.Find("board04/Kong2").transform;
		Assert.True(kong1.GetComponent<MeshRenderer>().enabled && kong2.GetComponent<MeshRenderer>().enabled);
		// hole 1 (x -0.15) onto the nail (x 0.06): drop it there, hang, and after 60 calm frames its line shows
		Lab.Run("hold board04", "pullw 0.21 0 0 5", "meet lineRoot/Line board04/Kong1 trigger", "release", "meet board04/Kong1 lineRoot/Line/ClickHere trigger", "wait 61");
		Assert.InRange(kong1.position.x, 0.052f, 0.068f);
		Assert.True(board.isHang);
		Assert.Same(kong1, board.hangKongTra);
		Assert.True(kong1.GetChild(0).gameObject.activeSelf);
		Assert.False(board.center.gameObject.activeSelf);
		// take it down by a drag, hole 2 (0.1 right of hole 1) onto the nail, hang again: two lines, the centre shows
		Lab.Run("hold board04", "pullw -0.1 0 0 5", "meet lineRoot/Line board04/Kong2 trigger", "release", "meet board04/Kong2 lineRoot/Line/ClickHere trigger", "wait 61");
		Assert.InRange(kong2.position.x, 0.052f, 0.068f);
		Assert.Same(kong2, board.hangKongTra);
		Assert.True(kong2.GetChild(0).gameObject.activeSelf);
		Assert.Equal(2, phy_gao_007_Kong.lineNum);
		Assert.True(board.center.gameObject.activeSelf);
		Assert.Contains("canvasTB/第一层/MessageBuZhou/err1 [Text]: 68\n", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab008_PressLightSwitch_TurnsLightOff()
	{
		Lab.Boot("phy_gao_008");
		Host.RunFrames(10);
		Lab.Run("mouse grayNu", "wait 2");
		Assert.False(phy_gao_008.instance.islightOn);
		Assert.False(phy_gao_008.instance.lightFather.gameObject.activeSelf);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab009_ThreeReadings_BecomeCurvePointsAndOfferFinish()
	{
		Lab.Boot("phy_gao_009");
		Host.RunFrames(10);
		Lab.Run("input FInput0 0.5", "input xInput0 1", "input FInput1 1", "input xInput1 2", "input FInput2 1.5", "input xInput2 3", "wait 3");
		// The third row's readings, F 1.5 and x 3, become curve point 2, with x from the x input
		// and y from F.
		var p = phy_gao_009_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[2];
		Assert.Equal(3f, p.fDataX);
		Assert.Equal(1.5f, p.fDataY);
		Assert.Equal(4, phy_gao_009_BiaoGeData.goodData[0]);
		Assert.True(Host.Find("CanvasPanels/finishButton").activeSelf);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab009_NegativeReading_IsClearedWithWarning()
	{
		Lab.Boot("phy_gao_009");
		Host.RunFrames(10);
		// A negative x is wiped from the field, the stored x becomes -100000 rather than -1, and
		// the out-of-range text shows.
		Lab.Run("input xInput0 -1");
		Assert.Equal("", Host.Find("xInput0").GetComponent<InputField>().text);
		Assert.Equal(-100000f, phy_gao_009_BiaoGeData.mydata[0][0].x);
		Assert.True(phy_gao_009.instance.noFanWeiText.gameObject.activeSelf);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab009_Record_WritesForceOfHungWeights()
	{
		Lab.Boot("phy_gao_009");
		Host.RunFrames(10);
		// With no weights hung, Record writes a force of 0.
		Lab.Run("click ResultPanel/BiaoGe/Record");
		Assert.Equal("0", Host.Find("FInput0").GetComponent<InputField>().text);
		Assert.Equal(0f, phy_gao_009_BiaoGeData.mydata[0][0].F);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab010_WeightDraggedOntoCart_AddsMassAndFriction()
	{
		Lab.Boot("phy_gao_010");
		Host.RunFrames(10);
		Lab.Run("slider Canvas/frictionSlider 0.5", "mouse djz1", "wait 20");
		Assert.Contains("phy_gao_010/FrictionSliderText [Text]: #429020.48", Host.Dump());
		Assert.Equal("质量:0.30kg \r\n摩擦力:1.41N", phy_gao_010_Car.instance.fritiontext.text);
		Lab.Run("hold djz1", "pullw -0.79 0 0 10", "release", "wait 2");
		Assert.True(Host.Find("djz1").GetComponent<phy_gao_010_GouMa>().onTheCar);
		// Friction grows with mass at one rate: 1.41 / 0.30 ≈ 4.7 and 1.65 / 0.35 ≈ 4.71 per kg.
		Assert.Equal("质量:0.35kg \r\n摩擦力:1.65N", phy_gao_010_Car.instance.fritiontext.text);
		// The scale pulled and then held still: its speed no longer changes, so the averaged acceleration is 0.
		Lab.Run("hold tanHuang", "pullw 0.08 0 0 8", "wait 10");
		Assert.Equal(0f, phy_gao_010_Car.instance.aSpeed);
		Assert.Equal(0, Host.ExceptionCount);
	}
}
