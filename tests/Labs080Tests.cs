// Labs 080-107 and the scenes outside the catalogue: one test a lab's job, driven through its UI or by pressing scene objects;
// one test of the DOTween stand-in through lab 090's tweens.
// Lab 106's held press on its arrow springs is FrameworkTests.HeldMouse_Lab106_*.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Labs080Tests
{
	// The program calls Lab3D.Init whenever it enters a lab (CameraMain_S.LoadLabScence); the tests boot straight into one.
	public Labs080Tests() => Lab3D.Init();

	[Fact]
	public void Lab080_PowerAndKnob_ShowDriveFrequencyAndStepTwo()
	{
		Lab.Boot("phy_gao_080");
		Host.RunFrames(2);
		Lab.Run("slider phy_gao_080/kaiguan 1", "slider phy_gao_080/sliderNum 0.5", "wait 30");
		var lab = phy_gao_080.instance;
		Assert.True(lab.isOpen);
		Assert.Equal(0.5f, lab.vrSliderNum.value);
		string dump = Host.Dump();
		Assert.Contains("phy_gao_080/dianjif [Text]: 2.0Hz", dump);
		Assert.Contains("phy_gao_080/dianjifVr [Text]: 2.0Hz", dump);
		Assert.Contains("MessageBuZhou/err1 [Text]: 第二步", dump);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab081_AmplitudeSliderThenRelease_SwingsDriverAndRampsTheOthers()
	{
		Lab.Boot("phy_gao_081");
		Host.RunFrames(30);
		var lab = Host.Find("phy_gao_081").GetComponent<phy_gao_081>();
		Lab.Run("slider phy_gao_081/slider 0.5", "wait 59");
		float Deg(GameObject g) => (g.transform.eulerAngles.x + 180) % 360 - 180;
		// moving from the release frame on (MouseState.OnlyShort): 59 frames, t = 59/60; the driver swings 30·0.5·sin 6t, B
		// follows with the amplitude it has ramped to (0.02 a frame: 1.16), D with a sixth of it in antiphase
		Assert.Equal(15f * Mathf.Sin(5.9f), Deg(lab.qiuA), 3);
		Assert.Equal(1.16f * Mathf.Sin(5.9f), Deg(lab.qiuB), 3);
		Assert.Equal(1.16f / 6 * Mathf.Sin(5.9f + Mathf.PI), Deg(lab.qiuD), 3);
		Assert.Equal(0.5f, lab.vrSlider.value);
		Assert.Equal(0, Host.ExceptionCount);
	}

	// PV mode swings the hand up and down at autoSpeed 0.6 (0.01 a frame, turning within 0.01 of ±0.1, so at ±0.09); each half
	// swing leaves a wave of height 0.09, length 0.18, centred half a length behind the hand (x 0.51), which then travels left at waveSpeed 0.6.
	[Fact]
	public void Lab082_PvMode_SendsHalfWavesDownTheLineThenExitsAtTheLine()
	{
		Lab.Boot("phy_gao_082");
		Host.RunFrames(30);
		var lab = Host.Find("phy_gao_082").GetComponent<phy_gao_082>();
		Lab.Run("click phy_gao_082/button_ChangeState", "wait 29");
		Assert.Equal(1, lab.waves.Count);
		Assert.Equal(0.09f, lab.waves[0].height, 3);
		Assert.Equal(0.18f, lab.waves[0].length, 3);
		Assert.Equal(0.6f - 0.09f - 0.6f * 13 / 60, lab.waves[0].posX, 3);   // released at y 0 after 18 frames, moved 13 frames since
		Assert.Contains("phy_gao_082/button_ChangeState/Child0 [Text]: 退出PV", Host.Dump());
		Lab.Run("click phy_gao_082/buttonVR_ChangeState", "wait 40");
		Assert.Equal(0, lab.isAutoMoving);
		Assert.Equal(lab.endPos, lab.go_Hand_Right.position);
		Assert.True(lab.trigger_Right.GetComponent<Collider>().enabled);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab083_WaveAndObstacleSliders_ShowWavelengthSizeAndRatio()
	{
		Lab.Boot("phy_gao_083");
		Host.RunFrames(12);
		Lab.Run("slider phy_gao_083/slider_KaiGuan 1", "slider phy_gao_083/slider_Wave 0.5", "slider phy_gao_083/slider_JianJu 0.5");
		string dump = Host.Dump();
		Assert.Contains("phy_gao_083/panel_Info/Child0 [Text]: phy_gao_083_panelInfo_1λ=        5", dump);
		Assert.Contains("phy_gao_083/panel_Info/Child1 [Text]: phy_gao_083_jianju_slider1·=        6", dump);
		Assert.Contains("phy_gao_083/panel_InfoVR/Child2 [Text]: phy_gao_083_panelInfo_4λ/·=    0.8333333", dump);
		Assert.Equal(0.5f, Host.Find("phy_gao_083/slider_WaveVR").GetComponent<Slider>().value);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab084_PlaySpeedSlider_SetsTimeScaleAndLabel()
	{
		Lab.Boot("phy_gao_084");
		Host.RunFrames(7);
		Lab.Run("click phy_gao_084/button_Start", "wait 60", "slider phy_gao_084/slider_PlaySpeed 0.5");
		Assert.Equal(0.6f, Time.timeScale, 5);
		Assert.Contains("phy_gao_084/slider_PlaySpeedVR/Child0 [Text]: #5110.6", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab085_SwitchCirclesAndKnob_KeepOneCircleTypeAndSetWavelengthAndFrequency()
	{
		Lab.Boot("phy_gao_085");
		Host.RunFrames(7);
		var lab = phy_gao_085.instance;
		Lab.Run("slider phy_gao_085/slider_KaiGuan 1", "click phy_gao_085/button_LeftHigh");
		Assert.True(lab.isOn_KaiGuan);
		Assert.Equal(1f, lab.slider_KaiGuanVR.value);
		Assert.Equal(new[] { 1, 0 }, lab.state_CircleA);   // the only type on stays on
		Lab.Run("click phy_gao_085/button_LeftLow", "click phy_gao_085/button_LeftHighVR");
		Assert.Equal(new[] { 0, 1 }, lab.state_CircleA);
		Assert.False(lab.button_LeftHigh.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(lab.button_LeftLowVR.transform.GetChild(0).gameObject.activeSelf);
		Assert.Contains("MessageBuZhou/err1 [Text]: 操作说明2", Host.Dump());
		// f = 5 Hz (a wave each 12 frames), v = 20: the fronts travel 1/3 a frame and lie λ = v/f = 4 apart
		Lab.Run("wait 30");
		Assert.Equal(3, lab.wavesA.Count);
		Assert.Equal(11f, lab.wavesA[0].pos, 3);
		Assert.Equal(4f, lab.wavesA[0].pos - lab.wavesA[1].pos, 3);
		// turning the knob (its handle pulled right) sets λ = 4 + angle / 120 and f = v / λ
		Lab.Run("hold phy_gao_085/tr_XuanNiu", "pullw 0.02 0 0 4", "release");
		float a = lab.go_XuanNiu.transform.localEulerAngles.y;
		Assert.True(a > 30 && a < 45, "knob " + a);
		Assert.Equal(4 + a / 120, lab.length_Wave, 4);
		Assert.Equal(20 / (4 + a / 120), lab.value_PinLv, 4);
		Assert.Equal(0, Host.ExceptionCount);
	}

	// The ring turns the buzzer 5° a physics step (90 a second) at 0.2 from its axis: 1.57 a second × moveSpeed 10; its part
	// along the line to the listener at (0, 0.7, -1.4), at most ±15.54, gives f = v / (v + vs). The curve compares hidden names.
	[Fact]
	public void Lab086_RingModeWithSwitchOn_SwingsPitchByDoppler()
	{
		Lab.Boot("phy_gao_086");
		Host.RunFrames(30);
		var lab = phy_gao_086.instance;
		Lab.Run("slider phy_gao_086/startSlider 1", "click phy_gao_086/circleButton", "wait 10");
		Assert.True(lab.isCircle);
		float lo = 9, hi = 0;
		for (int i = 0; i < 48; i++) { Host.RunFrames(1); lo = Mathf.Min(lo, lab.audio.pitch); hi = Mathf.Max(hi, lab.audio.pitch); }
		Assert.Equal(340f / (340 + 15.54f), lo, 3);
		Assert.Equal(340f / (340 - 15.54f), hi, 3);
		Assert.Equal(1f, lab.vrstartSlider.value);
		Lab.Run("click phy_gao_086/recordButton", "wait 59");
		Assert.Equal(1f, lab.startTime, 3);
		Assert.Contains("phy_gao_086/recordButton/recordButtonText [Text]: 暂停", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab087_IndexSlider_SetsGlassIndexAndMeasureAddsCurvePoints()
	{
		Lab.Boot("phy_gao_087");
		Host.RunFrames(5);
		Lab.Run("slider -------OptDetail------- 488(800 530)/ZheSheLvSlider 70");   // N = 1.5 + (70 - 50) / 100
		Assert.Equal(1.7f, Host.Find("BoLiMid").GetComponent<ZheSheLv_S>().N, 5);
		Assert.Equal(70f, Host.Find("----Canvas----/OptDetailVR 427(830 450)/ZheSheLvSlider").GetComponent<Slider>().value);
		Lab.Run("click CalcBtn", "click CalcBtn");
		Assert.Equal(3, Instance087.instance.panelSetting.labObjCurve.curves[0].curveDatas.Count);
		string dump = Host.Dump();
		Assert.Contains("488(800 530)/n2 [Text]: 极光角度(红):0.00°,线偏极化角(蓝):0.00°", dump);
		Assert.Contains("MessageBuZhou/err1 [Text]: BuZhouStep3", dump);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab087_LaserSwitchedOff_HidesTheLightPath()
	{
		Lab.Boot("phy_gao_087");
		Host.RunFrames(5);
		var lab = Host.Find("Pop_Up_GAO_Gp").GetComponent<phy_gao_087>();
		Lab.Run("mouse ---- 波粒实验 ----/JiGuang/Cylinder", "wait 2");
		Assert.True(lab.JgbIsOpen);
		Assert.True(lab.GuangXian.activeSelf);
		Lab.Run("mouse ---- 波粒实验 ----/JiGuang/Cylinder", "wait 2");
		Assert.False(lab.JgbIsOpen);
		Assert.False(lab.GuangXian.activeSelf);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab088_CollectWithLaserOffIsRefused_ThenFillsAngleIndexAndReciprocal()
	{
		Lab.Boot("phy_gao_088");
		Host.RunFrames(2);
		Lab.Run("click Canvas/Table_2_L/CollectButton");
		Assert.Contains("TipMess [Text]: message_cannotCollect", Host.Dump());
		Assert.Equal("", Instance088.instance._DataCtrl088.List_ZheSheLv[0].text);
		// the laser starts marked open with its slider at 0: the first press closes it, the second opens it
		Lab.Run("click UI/ON/Slider3", "click UI/ON/Slider3", "click Canvas/Table_2_L/CollectButton");
		string dump = Host.Dump();
		Assert.Contains("Canvas/Content/LinJieAngle_Sin_1 [InputField]: 0.00", dump);
		Assert.Contains("Canvas/Content/ZheSheLv_1 [InputField]: 1.50", dump);
		Assert.Contains("Canvas/Content/ZheSheLv_DS_1 [InputField]: 0.666667", dump);
		Lab.Run("slider VRUIView/ON/Slider1 20");   // N = 1.5 + (20 - 50) / 100 on the glass (its ray path comes from raycasts)
		Assert.Contains("UI/ON/Sliders/Val [Text]: refractionRateN=1.20", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	// Each slider adds its own change to N, so after the VR slider's move the desktop slider counts only its own move.
	[Fact]
	public void Lab088_VrSliderThenDesktopSlider_EachMoveCountsOnce()
	{
		Lab.Boot("phy_gao_088");
		Host.RunFrames(2);
		Lab.Run("slider VRUIView/ON/Slider1 20", "wait 2", "slider UI/ON/Slider1 30", "wait 2");
		Assert.Equal(1.3f, Host.Find("半圆玻璃转盘/BanYuanBoiLIZhuan").GetComponent<ZheSheLv_S>().N, 4);
		Lab.Run("slider VRUIView/ON/Slider1 40", "wait 2");
		Assert.Equal(1.4f, Host.Find("半圆玻璃转盘/BanYuanBoiLIZhuan").GetComponent<ZheSheLv_S>().N, 4);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab089_LaserOnShowsStepTwo_AndRotateButtonTogglesHandle()
	{
		Lab.Boot("phy_gao_089");
		Host.RunFrames(5);
		var lab = Host.Find("phy_gao_089").GetComponent<phy_gao_089>();
		Lab.Run("click LabMFMG04_26/guangshu");
		Assert.True(lab.JgbIsOpen);
		Assert.Equal(new Vector3(0.1f, 0.02f, 0.1f), lab.JgbCylinder.transform.localScale);
		Assert.True(lab.huxinjiantou.activeSelf);
		Assert.Contains("MessageBuZhou/err1 [Text]: buZhou_er_4", Host.Dump());
		bool shown = Instance089.instance._YiDong.xuanZhuan.activeSelf;
		Lab.Run("click 782JinanSS_HL_UI/RotBtn");
		Assert.Equal(!shown, Instance089.instance._YiDong.xuanZhuan.activeSelf);
		Assert.Contains("782JinanSS_HL_UI/RotBtn/Text [Text]: " + (shown ? "一键现" : "一键隐"), Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	// The DOTween stand-in through the lab's own tweens: DOMoveX(-0.034, 0.5 s) with OnComplete(AniPlayBackwards),
	// which frees the stopper at the valve's height and plays DOMoveX(-0.2, 0.5 s) with OnComplete(AniBackOver); then the
	// fill and the drain down to the hole. Pulling the stopper before any water is refused with a hint.
	[Fact]
	public void Lab090_StopperRefusedBeforeWater_ValveTweensThenFillDrainsToTheHole()
	{
		Lab.Boot("phy_gao_090");
		Host.RunFrames(5);
		var lab = Host.Find("phy_gao_090").GetComponent<phy_gao_090>();
		Assert.False(lab.WaterHole.activeSelf);   // the hole and the stopper start hidden
		Lab.Run("click Canvas/MuSaiButton");
		Assert.Contains("TipMess [Text]: 请勿操作落锤组件", Host.Dump());
		Lab.Run("meet DaKongQi Sphere", "wait 14");
		float x = lab.DaKongQi.transform.position.x;
		Assert.True(x > -0.4f && x < -0.034f, "mid-tween x " + x);
		Assert.False(lab.MuSai.activeSelf);
		Lab.Run("wait 20");
		Assert.True(lab.MuSai.activeSelf);   // AniPlayBackwards ran
		Assert.Equal(lab.DaKongQi.transform.position.y, lab.WaterHole.transform.position.y);
		Lab.Run("wait 35");
		Assert.Equal(-0.2f, lab.DaKongQi.transform.position.x, 4);
		Assert.False(lab.DaKongQi.activeSelf);   // AniBackOver ran
		// Filled in steps of 0.007 to 1.925, unstopped, it drains by 0.007 a tick while at or above (0.5 - 0.2) * 5 = 1.5.
		Lab.Run("click Canvas/AddWaterButton", "wait 350");
		Assert.Equal(1.925f, lab.SLPwater.transform.localScale.y, 3);
		Lab.Run("click Canvas/MuSaiButton", "wait 500");
		Assert.True(lab.WaterHole.activeSelf);
		Assert.False(lab.DrawOffWater);   // the drain stopped
		Assert.Equal(1.498f, lab.SLPwater.transform.localScale.y, 3);
		Assert.Equal(0, Host.ExceptionCount);
	}

	// Water added again after the drain through the hole stops at the full mark like the first fill.
	[Fact]
	public void Lab090_RefillAfterDrain_StopsAtTheFullMark()
	{
		Lab.Boot("phy_gao_090");
		Host.RunFrames(5);
		var lab = Host.Find("phy_gao_090").GetComponent<phy_gao_090>();
		Lab.Run("meet DaKongQi Sphere", "wait 70", "click Canvas/AddWaterButton", "wait 350", "click Canvas/MuSaiButton", "wait 500");
		Assert.False(lab.DrawOffWater);
		Lab.Run("click Canvas/AddWaterButton", "wait 350");
		Assert.False(lab.IsAddWater);
		Assert.Equal(1.925f, lab.SLPwater.transform.localScale.y, 3);
		Assert.Equal(0, Host.ExceptionCount);
	}

	// The lamp lights on the second press of its switch knob; a slider drag that ends at 2400 (d = 0.1) or 400 (d = 0.25) puts
	// spot i at (i + 1) * x * 0.65 / d / 2.5, x the screen-to-slit distance (0.8336 in the scene list).
	[Fact]
	public void Lab091_LampOnAndSlitBand_SpaceFringesByScreenDistanceOverD()
	{
		Lab.Boot("phy_gao_091");
		Host.RunFrames(5);
		var lab = Host.Find("phy_gao_091").GetComponent<phy_gao_091>();
		Lab.Run("mouse GuangXueYanShiYi/SwicthObj", "wait 30", "mouse GuangXueYanShiYi/SwicthObj", "wait 2", "slider Canvas/Slider_Z 2390", "slider Canvas/Slider_Z 2400");
		Assert.Equal(0.1f, lab.d);
		Assert.Equal(9 * 0.8336f * 0.65f / 0.1f / 2.5f, lab.ListLeftLight[8].localPosition.y, 3);
		Assert.Contains("GuangXueYanShiYi/ShuangFengPosText [Text]: ShuangFengPosShuangFengPos_5", Host.Dump());
		Lab.Run("slider Canvas/Slider_Z 2000", "slider Canvas/Slider_Z 390", "slider Canvas/Slider_Z 400");
		Assert.Equal(0.25f, lab.d);
		Assert.Equal(-0.8336f * 0.65f / 0.25f / 2.5f, lab.ListRightLight[0].localPosition.y, 4);
		Assert.Equal(0, Host.ExceptionCount);
	}

	// Leaving the band hides the screen readings; back in a band they come back one stage every 0.2 s (ArcEffectCtrl.Value).
	[Fact]
	public void Lab091_SlitBackInBand_ScreenReadingsComeBackInStages()
	{
		Lab.Boot("phy_gao_091");
		Host.RunFrames(5);
		var arc = Host.Find("phy_gao_091").GetComponent<ArcEffectCtrl>();
		Lab.Run("mouse GuangXueYanShiYi/SwicthObj", "wait 30", "mouse GuangXueYanShiYi/SwicthObj", "wait 2", "slider Canvas/Slider_Z 2390",
			"slider Canvas/Slider_Z 2400", "slider Canvas/Slider_Z 2000", "slider Canvas/Slider_Z 2390", "slider Canvas/Slider_Z 2400", "wait 30");
		Assert.InRange(arc.z, 1, 3);
		Assert.False(arc.ListLeftList[6].activeSelf);
		Lab.Run("wait 120");
		Assert.Equal(7, arc.z);
		Assert.True(arc.ListLeftList[6].activeSelf && arc.ListUpImage[0].activeSelf);
		Assert.Equal(0, Host.ExceptionCount);
	}

	// The fringe spacing is 3535 * wavelength / 20000000 for the 0.20 mm slit (red, 700 nm); the knob moves the measuring head to
	// 0.0154 * value / 100 - 0.01.
	[Fact]
	public void Lab092_RecordLaysFringesByWavelength_AndKnobMovesMeasuringHead()
	{
		Lab.Boot("phy_gao_092");
		Host.RunFrames(5);
		var lab = Instance092.instance._phy_gao_092;
		Lab.Run("input UICtrl/Table/IF_JianJuD 0.25", "click UICtrl/Table/RecordButton");
		Assert.Contains("UICtrl/Table/IF_JuLiL [InputField]: 4000", Host.Dump());
		Assert.True(Instance092.instance.Bool_BuZhouEight);
		Assert.Equal(3 * 3535 * 700f / 20000000, lab.ListImage[2].transform.localPosition.x, 5);
		Assert.Equal(-3535 * 700f / 20000000, lab.ListImage[10].transform.localPosition.x, 5);
		Lab.Run("slider Canvas/SliderXuanNiu 100");
		Assert.Equal(0.0054f, Host.Find("ShuangFengGanSheShiYanQi/CeLiangTou/MoveCeLiangTou_Cylinder_Black").transform.localPosition.y, 5);
		Assert.Equal(100f, lab.SliderXuanNiuVR.value);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab093_WedgeSliders_TiltPlatesAndModeButtonsSwitchLayers()
	{
		Lab.Boot("phy_gao_093");
		Host.RunFrames(5);
		var lab = Host.Find("phy_gao_093").GetComponent<phy_gao_093>();
		Lab.Run("slider GUICanvas/HuaKuai1JinDu 0.5", "slider GUICanvas/HuaKuai2JinDu 0.25");
		Assert.Equal(0.5f, lab.PianZhenPian001.transform.localEulerAngles.x, 4);
		Assert.Equal(0.25f, lab.PianZhenPian002.transform.localEulerAngles.x, 4);
		Lab.Run("click GUICanvas/RotationButton");
		Assert.Equal(LayerMask.NameToLayer("Water"), lab.PianZhenPian001.layer);
		Assert.Equal("Floor", lab.PianZhenPian002.tag);
		Lab.Run("click GUICanvas/MoveButton");
		Assert.Equal(0, lab.PianZhenPian001.layer);
		Assert.Equal("HandsOperate", lab.PianZhenPian002.tag);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab094_ShowButtons_CycleColourAndBackgroundThenOff()
	{
		Lab.Boot("phy_gao_094");
		Host.RunFrames(2);
		var lab = Host.Find("phy_gao_094").GetComponent<phy_gao_094>();
		Lab.Run("slider phy_gao_094/openButton 1", "click PC_CANVAS/ShowMin");
		Assert.Equal(1f, lab.vrOpenButton.value);
		Assert.True(lab.colorsMin.activeSelf);
		Lab.Run("click PC_CANVAS/ShowMin");
		Assert.False(lab.colorsMin.activeSelf);
		Assert.True(lab.colorsMinNext.activeSelf);
		Lab.Run("click PC_CANVAS/ShowMin");
		Assert.False(lab.colorsMinNext.activeSelf);
		Assert.Equal(0, Host.ExceptionCount);
	}

	// Salt is refused while the lamp's lid sits closed; with the lid dragged off (it snaps to its open pose), the match
	// pulled out of its box lights, its flame lights the lamp's wick, and the bottle pours for AddSaltTime = 2 s of fixed
	// steps, after which the salt flame takes over and step two (massTip) shows; the lid put back puts it out.
	[Fact]
	public void Lab095_SaltRefusedWithLidOn_MatchLightsLampAndSaltTurnsFlameAfterTwoSeconds_LidPutsItOut()
	{
		Lab.Boot("phy_gao_095");
		Host.RunFrames(5);
		var lab = Host.Find("phy_gao_095").GetComponent<phy_gao_095>();
		var bottle = Host.Find("Gao_Model_Premises/容器/盐/盐瓶模型/盐模型/盐1");
		Lab.Run("click phy_gao_095/AddSaltButton");
		Assert.Contains("TipMess [Text]: TiShiAddSalt", Host.Dump());
		Assert.Equal(2f, lab.AddSaltTime);
		Lab.Run("hold Shape", "wait 1", "pullw 0.25 -0.1 0 10", "release", "wait 2");
		Assert.Equal(new Vector3(-0.22f, 0.0446f, 0f), lab.Shape.transform.localPosition);
		// The match and its box take names from the shared counter at start (box 0, match 1).
		var match = Host.Find("虚拟相机0/#752061").GetComponent<huochai095>();
		Lab.Run("hold 虚拟相机0/#752061", "pullw 0 0.1 0 5", "release", "wait 2");
		Assert.Equal(2, match.iDianRanState);
		Assert.True(match.gmeFire.GetComponent<ParticleSystem>().isPlaying);
		Lab.Run("meet 虚拟相机0/#752061/Flare_acetylene_JiFa Shape002 trigger", "wait 2");
		Assert.True(lab.FlarePS.isPlaying);   // the lamp burns
		Lab.Run("click phy_gao_095/AddSaltButton", "wait 5");
		Assert.True(bottle.activeSelf);
		Assert.InRange(lab.AddSaltTime, 0.01f, 1.99f);
		Assert.True(lab.FlarePS.isPlaying);
		Lab.Run("wait 150");
		Assert.Equal(0f, lab.AddSaltTime);
		Assert.False(bottle.activeSelf);
		Assert.False(lab.FlarePS.isPlaying);
		Assert.True(lab.AddSaltFirePS.isPlaying);   // the salt-coloured flame
		Assert.Contains("MessageBuZhou/err1 [Text]: massTip", Host.Dump());
		// The lid put back on the burning lamp puts the flame out and, by its four closing stages, rests on the lamp.
		Lab.Run("hold Shape", "wait 1", "pullw -0.2 0.14 0 10", "release", "wait 20");
		Assert.False(lab.AddSaltFirePS.isPlaying);
		Assert.InRange(lab.Shape.transform.localPosition.y, 0.241f, 0.279f);   // first stage: up from 0.28 toward 0.24
		Lab.Run("wait 200");
		Assert.Equal(new Vector3(-0.421f, 0.185f, 0f), lab.Shape.transform.localPosition);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab095_SaltGrains_FallBeforeTheyGo()
	{
		Lab.Boot("phy_gao_095");
		Host.RunFrames(5);
		var lab = Host.Find("phy_gao_095").GetComponent<phy_gao_095>();
		Lab.Run("hold Shape", "wait 1", "pullw 0.25 -0.1 0 10", "release", "wait 2");
		Lab.Run("click phy_gao_095/AddSaltButton", "wait 3");
		var grains = lab.gmeGme.GetComponentsInChildren<SaltPerfabCtrl>();
		Assert.NotEmpty(grains);
		var grain = grains[0].transform;
		Vector3 p0 = grain.position;
		Host.RunFrames(6);
		Assert.True(grain.gameObject != null);
		Assert.Equal(0.01f, Vector3.Distance(p0, grain.position), 3);   // 0.1 per second for 0.1 s
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab096_AddPrism_SizesBandFromPrismPositionAndSwitchesLabel()
	{
		Lab.Boot("phy_gao_096");
		Host.RunFrames(5);
		var lab = Host.Find("phy_gao_096").GetComponent<phy_gao_096>();
		float x = lab.SanLengJingObj.transform.position.x;
		Lab.Run("click phy_gao_096/AddButton");
		Assert.True(lab.box2.activeSelf);
		Assert.Equal((x + 0.2f) / 0.55f * 36.7f + 1.8f, lab.box2.transform.localScale.y, 4);
		Assert.Equal("216", lab.AddText.text);
		Assert.Contains("MessageBuZhou/err1 [Text]: 238", Host.Dump());
		Lab.Run("click phy_gao_096/AddButton");
		Assert.False(lab.box2.activeSelf);
		Assert.Equal("142", lab.AddText.text);
		Assert.Equal(0, Host.ExceptionCount);
	}

	// Pulling the lever handle over the top to the damping end (through the middle, which clears the charge flag) starts the
	// needle's damped swing: A falls by 0.005 * A + 0.05 a frame.
	[Fact]
	public void Lab097_ChargeThenPullLeverToDamping_NeedleAmplitudeDecays()
	{
		Lab.Boot("phy_gao_097");
		Host.RunFrames(2);
		var lab = Host.Find("phy_gao_097").GetComponent<phy_gao_097>();
		Lab.Run("slider phy_gao_097/kaiguanD1 1", "wait 2");
		Assert.Equal(1f, lab.vrkaiguanD.value);
		Assert.Equal(30f, lab.A);   // the lever rests at the charge end (angle 0)
		Lab.Run("hold phy_gao_097/kaiguan", "wait 1", "pullw 0.05 0.05 0 5", "pullw 0.05 -0.05 0 5", "release", "wait 10");
		Assert.True(lab.isZuni);
		Assert.Equal(180f, lab.lagan.transform.localEulerAngles.z, 3);
		float a = lab.A;
		Lab.Run("wait 1");
		Assert.True(a < 30f);
		Assert.Equal(a - (0.005f * a + 0.05f), lab.A, 4);
		Assert.Equal(0, Host.ExceptionCount);
	}

	// The ball pulled aside (its handle dragged with the held mouse) drops from its height above the lowest point 0.3318:
	// maxV = sqrt(2 g h), and after the hit on "L" the ball keeps maxV / (1 + mass ratio).
	[Fact]
	public void Lab098_BallPulledAsideAndReleased_HitSpeedFromDropHeightAndMassRatio()
	{
		Lab.Boot("phy_gao_098");
		Host.RunFrames(5);
		var lab = phy_gao_098.instance;
		Assert.Equal(0.3318f, lab.ballIn.position.y, 4);   // at rest
		Lab.Run("slider phy_gao_098/mSlider 2", "wait 2", "hold phy_gao_098/ballInDir", "wait 1", "pullw 0.2 0.2 0 10", "release", "wait 2");
		Assert.Contains("phy_gao_098/vrmSlider [Slider]: 2", Host.Dump());
		float h = lab.ballIn.position.y - 0.3318f;
		Assert.True(h > 0.05f);
		Lab.Run("click phy_gao_098/StartButton", "meet phy_gao_098/hangUpIn/Line/ballIn L collision");
		Assert.Equal(Mathf.Sqrt(2 * 9.81f * h), lab.maxV, 4);
		Assert.Equal(lab.maxV / 3f, lab.ballIn.GetComponent<Rigidbody>().velocity.x, 4);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab099_SpringRelease_RecordsOppositeMomentaThatSumToZero()
	{
		Lab.Boot("phy_gao_099");
		Host.RunFrames(2);
		var lab = Host.Find("phy_gao_099").GetComponent<phy_gao_099>();
		Lab.Run("slider phy_gao_099/m1Slider 0.2", "slider phy_gao_099/m2Slider 0.1", "slider phy_gao_099/tanHuangSlider 0.099", "wait 2",
			"click phy_gao_099/StartButton", "wait 150", "click phy_gao_099/RecordButton");
		Assert.True(lab.v1Late < -0.4f);
		Assert.Equal(-2f * lab.v1Late, lab.v2Late, 4);
		string dump = Host.Dump();
		Assert.Contains("phy_gao_099/panelBody/Child5/Child3/Child0/Child1 [Text]: " + lab.v1Late, dump);
		Assert.Contains("phy_gao_099/panelBody/Child7/Child2/Child0/Child1 [Text]: 0", dump);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab100_MassSlider_SetsGliderMassLabelAndTable()
	{
		Lab.Boot("phy_gao_100");
		Host.RunFrames(2);
		var lab = Host.Find("phy_gao_100").GetComponent<phy_gao_100>();
		Assert.True(lab.point1.gameObject.activeSelf);   // Start shows 0.000 once the digit table is filled
		Assert.False(lab.point3.gameObject.activeSelf);
		Lab.Run("slider phy_gao_100/m1Slider 0.5");
		Assert.Equal(0.5f, lab.leftRigid.mass);
		Assert.Equal(0.5f, lab.vrm1Slider.value);
		string dump = Host.Dump();
		Assert.Contains("phy_gao_100/m1Text [Text]: m<size=10>1</size> = 0.5kg", dump);
		Assert.Contains("phy_gao_100/panelBody/Child3/Child1/Child0/Child1 [Text]: 0.5", dump);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab101_MassChangeDuringRun_IsRefusedAndSliderSnapsBack()
	{
		Lab.Boot("phy_gao_101");
		Host.RunFrames(2);
		var lab = Host.Find("phy_gao_101").GetComponent<phy_gao_101>();
		Lab.Run("slider phy_gao_101/m1Slider 0.5");
		Assert.Equal(0.5f, lab.leftRigid.mass);
		Assert.Contains("phy_gao_101/leftMNum [TextMesh]: total mass:0.5kg", Host.Dump());
		Lab.Run("click phy_gao_101/StartButton", "slider phy_gao_101/m1Slider 1");
		Assert.True(lab.isStart);
		Assert.Equal(0.5f, lab.m1Slider.value);
		Assert.Equal(0.5f, lab.leftRigid.mass);
		string dump = Host.Dump();
		Assert.Contains("phy_gao_101/m1Text [Text]: 0.5", dump);
		Assert.Contains("TipMess [Text]: #64788", dump);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab102_Release_FreesBalloonAndResetWaitsForGravity()
	{
		Lab.Boot("phy_gao_102");
		Host.RunFrames(5);
		var lab = Host.Find("phy_gao_102").GetComponent<phy_gao_102>();
		Lab.Run("click phy_gao_102/ReleaseButton");
		Assert.False(lab.hand.gameObject.activeSelf);
		Assert.Null(lab.qiQiu.parent);
		Assert.Contains("MessageBuZhou/err1 [Text]: BuZhouErde", Host.Dump());
		Lab.Run("click phy_gao_102/ResetButton");   // refused during the 2 s drift
		Assert.False(lab.hand.gameObject.activeSelf);
		Lab.Run("wait 130", "click phy_gao_102/ResetButton");
		Assert.True(lab.isChongQi);
		Assert.True(lab.hand.gameObject.activeSelf);
		Assert.Equal(lab.hand, lab.qiQiu.parent);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab103_StartAndPlaySpeed_SetTimeScaleAndLabels()
	{
		Lab.Boot("phy_gao_103");
		Host.RunFrames(5);
		Lab.Run("click phy_gao_103/StartButton");
		Assert.Contains("phy_gao_103/StartButton/StartBtnText [Text]: Pause", Host.Dump());
		Lab.Run("slider phy_gao_103/PlaySpeedSlider 0.5");
		Assert.Equal(0.5f, Time.timeScale);
		string dump = Host.Dump();
		Assert.Contains("phy_gao_103/PlaySpeedTextVR [Text]: PlaySpeed：0.50", dump);
		Assert.Contains("phy_gao_103/PlaySpeedSliderVR [Slider]: 0.5", dump);
		Assert.Equal(0, Host.ExceptionCount);
	}

	// The first run spins the cone up one way only: it never turns backwards before it turns forwards.
	[Fact]
	public void Lab103_FirstRun_ConeNeverTurnsBackwards()
	{
		Lab.Boot("phy_gao_103");
		Host.RunFrames(5);
		var lab = Host.Find("phy_gao_103").GetComponent<phy_gao_103>();
		Lab.Run("click phy_gao_103/StartButton", "slider phy_gao_103/PlaySpeedSlider 1");
		for (int i = 0; i < 240; i++)
		{
			Host.RunFrames(1);
			float y = lab.ConeRotate.transform.localEulerAngles.y;
			Assert.True(y == 0f || y > 180f, "cone turned backwards to " + y + " at " + i);
		}
		Assert.True(lab.ConeRotate.transform.localEulerAngles.y > 180f);
		Assert.Equal(0, Host.ExceptionCount);
	}

	// The rod rubbed on CoverB (-maxValue = -100) shares half with the plate (-50); under the UV lamp with the power on the
	// plate's charge rises by curSpeed = minSpeed + (maxSpeed - minSpeed) * strength a second.
	[Fact]
	public void Lab104_ChargedPlateUnderUvLamp_RisesByChargeSpeedFromStrength()
	{
		Lab.Boot("phy_gao_104");
		Host.RunFrames(5);
		var lab = Host.Find("phy_gao_104").GetComponent<phy_gao_104>();
		Lab.Run("click phy_gao_104/button_ChangeLight", "meet phy_gao_104/bang phy_gao_104/CoverB", "wait 2", "meet phy_gao_104/bang phy_gao_104/CoverA");
		Assert.Equal(-50f, lab.value);
		Assert.Equal(-50f, lab.bang.value_FuDian);
		Lab.Run("slider phy_gao_104/slider_QiangDu 0.5", "slider phy_gao_104/slider_DianYuan 1");
		float v0 = lab.value;
		Lab.Run("wait 60");
		Assert.Equal(3f, lab.curSpeed);
		Assert.Equal(v0 + 3f, lab.value, 3);
		Assert.Equal(0.5f, Host.Find("phy_gao_104/slider_QiangDuVR").GetComponent<Slider>().value);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab105_RotateRefusedOutsideField_MagnetDraggedInBendsBeamsAndRotateMirrors()
	{
		Lab.Boot("phy_gao_105");
		Host.RunFrames(5);
		var lab = Host.Find("phy_gao_105").GetComponent<phy_gao_105>();
		Lab.Run("slider phy_gao_105/dianyuanKaiguan01 1", "wait 1", "click phy_gao_105/RotateButton");
		Assert.Contains("TipMess [Text]: key_phy_gao_051", Host.Dump());
		Assert.Equal(1f, Host.Find("phy_gao_105/vrdianyuankaiguan").GetComponent<Slider>().value);
		Assert.False(lab.iscishiMove);   // the magnet rests outside the field (0.75, 0.07)
		// Picked up, the magnet turns upright; dragged on its plane (x-y, z 0) into the field to about (0.3, 0.25) and let go.
		Lab.Run("hold phy_gao_105/citie", "pullw -0.45 0.18 0 10", "release", "wait 2");
		var p = lab.citie.transform.position;
		Assert.Equal(0.3f, p.x, 2);
		Assert.Equal(0.25f, p.y, 2);
		Assert.Equal(0f, p.z);
		Assert.True(lab.iscishiMove);
		float angle = (40 * p.x - 16.4f) * (-10 * p.y + 3.3f);
		Assert.Equal(-3.5f, angle, 1);   // (0.2988, 0.2510): -4.449 * 0.790 = -3.515 degrees
		Assert.Equal(360f + angle, lab.sportLight.transform.eulerAngles.x, 2);
		Lab.Run("click phy_gao_105/RotateButton", "wait 2");   // turned, the magnet bends the beams the other way
		Assert.Equal(-angle, lab.sportLight.transform.eulerAngles.x, 2);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab107_ReleaseBeforeLeveling_IsRefusedAndFlashButtonShowsTrails()
	{
		Lab.Boot("phy_gao_107");
		Host.RunFrames(5);
		var lab = Host.Find("phy_gao_107").GetComponent<phy_gao_107>();
		Lab.Run("click phy_gao_107/ReleaseButton");
		Assert.Contains("TipMess [Text]: #35562", Host.Dump());
		Lab.Run("click phy_gao_107/FlashButton");
		Assert.True(lab.flashTra.gameObject.activeSelf);
		Assert.Contains("phy_gao_107/FlashButton/flashText [Text]: #41190", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	// Scenes outside the catalogue.

	[Fact]
	public void Microscope_PowerButtons_SetObjectiveRangeAndThinLensImage()
	{
		Lab.Boot("bly_XianWeiJing");
		Host.RunFrames(3);
		var slider = Host.Find("物镜焦距调节滑块").GetComponent<Slider>();
		Assert.Equal(-0.162f, slider.value);   // Start picks the low power
		var lab = Host.Find("bly_XianWeiJing").GetComponent<bly_XianWeiJing>();
		var image = Host.Find("bly_XianWeiJing/ShiXiang").transform;   // the objective's real image: 1/v = 1/f - 1/u
		Assert.Equal(0.138f, lab.uWu, 4);   // the object at x -0.3, the objective at -0.162 (f 0.1)
		Lab.Run("click 物镜焦距调节滑块/高倍", "wait 2");
		Assert.Equal(-0.2435f, slider.minValue);
		Assert.Equal(-0.242f, slider.value);
		Assert.Equal(0.058f, lab.uWu, 4);   // the object at x -0.3, the objective at -0.242 (f 0.05)
		Assert.Equal(-0.242f + 1f / (1f / 0.05f - 1f / 0.058f), image.position.x, 4);
		Assert.Equal(-6.25f, lab.KWu, 2);
		Assert.Equal(10.64f, lab.KMu, 2);   // the eyepiece (f 0.75 at 0.8) sees the image 0.68 away: a virtual image
		Lab.Run("click 物镜焦距调节滑块/低倍", "wait 2");
		Assert.Equal(-0.177f, slider.minValue);
		Assert.Equal(0.138f, lab.uWu, 4);
		Assert.Equal(-0.162f + 1f / (1f / 0.1f - 1f / 0.138f), image.position.x, 4);
		Assert.Equal(-2.63f, lab.KWu, 2);
		Assert.Equal(6.92f, lab.KMu, 2);
		Assert.Equal(0, Host.ExceptionCount);
	}

	// phy_gao_QingChuDianHe serves lab 024: a short press on the electroscope shows its world canvas, whose button clears the charge.
	[Fact]
	public void Lab024_ShortPressShowsClearChargeCanvas_ButtonClearsElectroscope()
	{
		Lab.Boot("phy_gao_024");
		Host.RunFrames(30);
		var scope = Host.Find("yanDianQi").GetComponent<phy_gao_024_YanDianQi>();
		var canvas = Host.Find("yanDianQi/WorldCanvas");
		Lab.Run("meet bang Near");
		Host.Find("bang").GetComponent<phy_gao_024_Bang>().EndMoCa();   // the rubbing clip's end event, as in the lab 024 test
		Lab.Run("meet bang Trigger", "wait 2");
		Assert.Equal(20f, scope.value);
		Assert.False(canvas.activeSelf);
		Lab.Run("hold yanDianQi", "wait 3", "release", "wait 1");
		Assert.True(canvas.activeSelf);
		Lab.Run("click yanDianQi/WorldCanvas/QingChuButton", "wait 2");
		Assert.Equal(0f, scope.value);
		Assert.False(canvas.activeSelf);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void UiueTest_RotateThenRelease_StepsThroughTheGuide()
	{
		Lab.Boot("UIUETest");
		Host.RunFrames(5);
		var lab = Host.Find("UIUETest").GetComponent<UIUETest>();
		Assert.Contains("Text_Num [Text]: Step 1.", Host.Dump());
		Lab.Run("click UIUETest/releaseButton");   // ignored outside step 2
		Assert.Contains("Text_Num [Text]: Step 1.", Host.Dump());
		Lab.Run("click UIUETest/cube/Canvas/rotationButton", "wait 9");
		Assert.Equal(30f, lab.cube.localEulerAngles.y, 3);
		Assert.Contains("Text_Num [Text]: Step 2.", Host.Dump());
		Lab.Run("click UIUETest/releaseButton");
		Assert.Contains("Text_Num [Text]: Step 3.", Host.Dump());
		Assert.True(lab.cubeFade.gameObject.activeSelf);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void PipetteTest_KeyQ_DrawsLiquidUpToItsHeight()
	{
		Lab.Boot("phy_gao_Test");
		Host.RunFrames(2);
		var pipette = Host.Find("diGuan").GetComponent<Bly_JiaoTouDiGuan>();
		Assert.Equal(50, Host.Find("diGuan/SHUI_DI_PARENT").transform.childCount);   // Start's drop pool
		Assert.False(Host.Find("diGuan/SHUI_DI").activeSelf);
		Lab.Run("key Q", "wait 120");
		Assert.Equal(0.5f, pipette.curHeight);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void PipetteTest_KeyE_SqueezesTheBulbAtItsOwnSpeed()
	{
		Lab.Boot("phy_gao_Test");
		Host.RunFrames(2);
		var bulb = Host.Find("diGuan/jiaoTouUp").transform;
		Lab.Run("key Q", "wait 120");
		float open = bulb.localScale.x;
		// One drop: after the 0.5 s pause the bulb presses toward x 3 at 0.5 a second (the drop falls at 5).
		Lab.Run("key E", "wait 59");
		Assert.InRange(open - bulb.localScale.x, 0.2f, 0.3f);
		Assert.Equal(0, Host.ExceptionCount);
	}
}
