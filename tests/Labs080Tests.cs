// Labs 080-107 and the scenes outside the catalogue: one test a lab's job, driven through its UI or by pressing scene objects;
// one test of the DOTween stand-in through lab 090's tweens.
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
	public void Lab081_AmplitudeSliders_MirrorEachOther()
	{
		Lab.Boot("phy_gao_081");
		Host.RunFrames(2);
		var lab = Host.Find("phy_gao_081").GetComponent<phy_gao_081>();
		Lab.Run("slider phy_gao_081/slider 0.5");
		Assert.Equal(0.5f, lab.vrSlider.value);
		Lab.Run("slider phy_gao_081/vrSlider 0.2");
		Assert.Equal(0.2f, lab.slider.value);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab082_PvMode_DrivesHandUpThenExitsAtTheLine()
	{
		Lab.Boot("phy_gao_082");
		Host.RunFrames(2);
		var lab = Host.Find("phy_gao_082").GetComponent<phy_gao_082>();
		lab.autoSpeed = 0.6f;   // inspector values the scene line does not carry: the speed, and the hand resting at the line's end
		lab.trigger_Right.position = lab.endPos;
		Lab.Run("click phy_gao_082/button_ChangeState", "wait 4");
		Assert.Equal(1, lab.isAutoMoving);
		Assert.Equal(0.05f, lab.go_Hand_Right.position.y, 4);
		Assert.False(lab.trigger_Right.GetComponent<Collider>().enabled);
		Assert.Contains("phy_gao_082/button_ChangeState/Child0 [Text]: 退出PV", Host.Dump());
		Lab.Run("click phy_gao_082/buttonVR_ChangeState", "wait 30");
		Assert.Equal(0, lab.isAutoMoving);
		Assert.Equal(lab.endPos, lab.go_Hand_Right.position);
		Assert.True(lab.trigger_Right.GetComponent<Collider>().enabled);
		Assert.Contains("phy_gao_082/buttonVR_ChangeState/Child0 [Text]: 进入PV", Host.Dump());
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
	public void Lab085_SwitchOnAndCircleButtons_KeepOneCircleTypeOnEachSide()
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
		Assert.Equal(0, Host.ExceptionCount);
	}

	// The panel samples a curve only when its source type equals a hidden string ("#11060" here), so no points are
	// plotted; the test covers the record clock and the pitch the lab computes.
	[Fact]
	public void Lab086_RecordingWithBuzzerAtRest_RunsClockAtUnitPitch()
	{
		Lab.Boot("phy_gao_086");
		Host.RunFrames(2);
		var lab = phy_gao_086.instance;
		lab.v = 340;   // an inspector value the scene line does not carry (the speed of sound)
		Lab.Run("slider phy_gao_086/startSlider 1", "click phy_gao_086/recordButton", "wait 59");
		Assert.Equal(1f, lab.startTime, 3);
		Assert.Equal(1f, lab.audio.pitch);
		Assert.Equal(1f, lab.vrstartSlider.value);
		Assert.Contains("phy_gao_086/recordButton/recordButtonText [Text]: 暂停", Host.Dump());
		Lab.Run("click phy_gao_086/clearButton", "wait 10");
		Assert.Equal(0f, lab.startTime);
		Assert.Contains("phy_gao_086/recordButton/recordButtonText [Text]: 录制", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab087_IndexSlider_SetsGlassIndexAndMeasureAddsCurvePoints()
	{
		Lab.Boot("phy_gao_087");
		Host.RunFrames(5);
		Lab.Run("slider -------OptDetail------- 488(800 530)/ZheSheLvSlider 0.5");
		Assert.Equal(1.505f, Host.Find("BoLiMid").GetComponent<ZheSheLv_S>().N, 5);
		Assert.Equal(0.5f, Host.Find("----Canvas----/OptDetailVR 427(830 450)/ZheSheLvSlider").GetComponent<Slider>().value);
		Lab.Run("click CalcBtn", "click CalcBtn");
		Assert.Equal(3, Instance087.instance.panelSetting.labObjCurve.curves[0].curveDatas.Count);
		string dump = Host.Dump();
		Assert.Contains("488(800 530)/n2 [Text]: 极光角度(红):0.00°,线偏极化角(蓝):0.00°", dump);
		Assert.Contains("MessageBuZhou/err1 [Text]: BuZhouStep3", dump);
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
	// which frees the stopper and plays DOMoveX(-0.2, 0.5 s) with OnComplete(AniBackOver).
	[Fact]
	public void Lab090_ValveMeetsItsSpot_TweensInThenBackAndRunsBothCallbacks()
	{
		Lab.Boot("phy_gao_090");
		Host.RunFrames(5);
		var lab = Host.Find("phy_gao_090").GetComponent<phy_gao_090>();
		lab.WaterHole.SetActive(false);   // the hole and the stopper start hidden (the scene line does not carry it)
		lab.MuSai.SetActive(false);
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
		Assert.Equal(0, Host.ExceptionCount);
	}
}
