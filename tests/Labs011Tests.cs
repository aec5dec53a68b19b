// Labs 011-021: one test a lab's job, driven through its UI; a few more for refusals the jobs rest on.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test boots its lab and runs 30 frames so the lab can settle before any scripted input;
/// every test also ends by checking that no frame reported an exception.
/// </summary>
public class Labs011Tests
{
	[Fact]
	public void Lab011_RingHeldAtMiddle_LocksAndShowsPullsAndF0()
	{
		Lab.Boot("phy_gao_011");
		Host.RunFrames(30);
		// GouMa1 and GouMa3 hang on the left side (GouMa3 below GouMa1) and GouMa2 on the right,
		// so the counts read 2 and 1.
		Lab.Run("meet GouMa1/phy_gou_005 phy_gou_003", "meet GouMa2/phy_gou_005 phy_gou_004", "meet GouMa3/phy_gou_005 GouMa1/phy_gou_005", "wait 5");
		Assert.Equal(2, phy_gao_011.instance.leftGouMaNum);
		Assert.Equal(1, phy_gao_011.instance.rightGouMaNum);
		// The held mouse gets OnMouseDrag on each frame from the press to the release, which locks
		// the ring at the middle.
		Lab.Run("hold TopMoveDir", "wait 3", "release");
		string dump = Host.Dump();
		// The readings go 0.5 N for each mass hung: 2 masses on the left give 1N and 1 on the
		// right gives 0.5N.
		Assert.Contains("phy_gao_011/F1NText/Child0 [TextMesh]: 1N\n", dump);
		Assert.Contains("phy_gao_011/F2NText/Child0 [TextMesh]: 0.5N\n", dump);
		// F0: the pulls' component against the top block's facing (down): 1·0.7234 + 0.5·0.7170
		Assert.Contains("phy_gao_011/F0ShadowNText/Child0 [TextMesh]: 1.08N\n", dump);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab012_HangingMassInTable_GivesForceAndCurvePoint()
	{
		Lab.Boot("phy_gao_012");
		Host.RunFrames(30);
		// A 50 g mass gives a force of 50 × 0.0098 = 0.49; the Text shows the float's full digits,
		// 0.49000001.
		Lab.Run("input View1-Panel-Table1-Line3/Body/Masses/0/Mass 50");
		Assert.Contains("[Text]: 0.49000001\n", Host.Dump());
		// The typed row also lands as the x value of the first point on the first curve.
		Assert.Equal(0.49f, phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[0].fDataX, 6);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab013_PullLeftHook_ShowsForceFromRodHeight()
	{
		Lab.Boot("phy_gao_013");
		Host.RunFrames(30);
		// The click frame and 59 more make 60 frames: at the 60 frames a second of the held-mouse
		// test, that is one second of recording.
		Lab.Run("click CanvasPlaceholder/Record", "wait 59");
		Assert.Contains("phy_gao_013/tuRecordText [Text]: #45442", Host.Dump());
		Assert.Equal(1f, phy_gao_013.instance.startTime, 2);
		Assert.Equal("0", phy_gao_013.instance.left3DText.GetChild(0).GetComponent<TextMesh>().text);
		// A pull of 0.0456 at 0.0228 a unit gives the asserted force of 2.
		Lab.Run("hold gouZiLDir", "pullw 0.0456 0 0 5", "wait 1");
		var lab = phy_gao_013.instance;
		Assert.Equal((0.0685f - lab.tanHuangLL.localPosition.y) / 0.0228f, lab.leftF);
		Assert.Equal(2f, lab.leftF, 0);
		Assert.Equal(lab.leftF.ToString(), lab.left3DText.GetChild(0).GetComponent<TextMesh>().text);
		Assert.Equal(0f, lab.rightF);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab013_RightScalePulledLeft_JoinsAndBothReadThePull()
	{
		Lab.Boot("phy_gao_013");
		Host.RunFrames(30);
		// A pull far enough to the left joins the two scales, which then sit 0.068 apart.
		Lab.Run("hold tanHuangR", "pullw -0.142 0 0 5", "release", "wait 2");
		var lab = phy_gao_013.instance;
		Assert.True(lab.isTogether);
		Assert.Equal(0.068f, lab.tanHuangR.position.x - lab.tanHuangL.position.x, 4);
		Lab.Run("hold rightHand", "pullw 0.049 0 0 5", "wait 1");
		// half the stretch beyond the joined 0.068 moves each hook: F = gap / 0.0228 on both
		float gap = (lab.tanHuangR.position.x - lab.tanHuangL.position.x - 0.068f) / 2;
		Assert.Equal(gap / 0.0228f, lab.leftF, 4);
		Assert.Equal(gap / 0.0228f, lab.rightF, 4);
		// 1.09 × 0.0228 is about 0.0249 for each hook, so the right hand stretched the pair about
		// 0.05 beyond the joined 0.068.
		Assert.Equal(1.09f, lab.rightF, 2);
		// Both scales must print the same reading to four places.
		Assert.Equal(lab.leftF.ToString("0.0000"), lab.rightF.ToString("0.0000"));
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab014_UniformGlass_MovesAtConstantSpeedWhileBlockRises()
	{
		Lab.Boot("phy_gao_014");
		Host.RunFrames(30);
		// Picking the glass on the desktop dropdown must also move the VR copy to the same choice.
		Lab.Run("dropdown phy_gao_014/glassDropDown 1", "click SingleCanvas/Start", "wait 30");
		Assert.Equal(1, phy_gao_014.instance.glassState);
		Assert.Equal(1, Host.Find("phy_gao_014/vrglassDropDown").GetComponent<Dropdown>().value);
		Assert.Equal(0.1253f, phy_gao_014_Glass.instance.rigid.velocity.x, 5);
		Assert.True(phy_gao_014_Block.instance.rigid.velocity.y > 0);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab015_Release_PlacesBallAndTableDampsIt()
	{
		Lab.Boot("phy_gao_015");
		Host.RunFrames(30);
		// Release puts the ball at a fixed start point with a drag of 0.2.
		Lab.Run("click NewCanvas_1(Clone)/UI_Panel/Release");
		var ball = phy_gao_015_Ball.instance;
		Assert.Equal(new Vector3(-0.48f, 0.06f, 0f), ball.transform.position);
		Assert.Equal(0.2f, ball.ballRigid.drag);
		// Touching the table raises the ball's drag tenfold, to 2.
		Lab.Run("meet ball Table collision");
		Assert.Equal(2f, ball.ballRigid.drag);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab016_RaisedHammerReleased_LaunchesLeftBall()
	{
		Lab.Boot("phy_gao_016");
		Host.RunFrames(30);
		var lab = phy_gao_016.instance;
		// The hammer starts undropped; raising it and letting go is what drops it.
		Assert.False(lab.isDropChui);
		Lab.Run("hold chuiDir", "pullw 0.1 0.06 0 5", "release", "wait 16");
		Assert.True(lab.isDropBall);
		Assert.Equal(-0.37f, lab.offsetPercent, 2);
		// With an offset of -0.37 the left ball leaves at -0.75 - 0.75 × -0.37 = -0.4725.
		Assert.Equal(-0.75f - 0.75f * lab.offsetPercent, lab.leftBall.GetComponent<Rigidbody>().velocity.x, 5);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab016_Restart_ReloadsTheLab()
	{
		Lab.Boot("phy_gao_016");
		Host.RunFrames(30);
		var before = phy_gao_016.instance;
		// The restart button loads the lab again, so the singleton must be a new instance, not the
		// one captured before.
		Lab.Run("click PageGanrao_Canvas/#35754", "wait 5");
		Assert.NotNull(phy_gao_016.instance);
		Assert.NotSame(before, phy_gao_016.instance);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab017_RaisedMagnetThenRelease_DropsBallFromIt()
	{
		Lab.Boot("phy_gao_017");
		Host.RunFrames(30);
		var lab = phy_gao_017.instance;
		// The magnet is first clicked, then raised 0.05 and moved left while held, so it ends near
		// y 0.4654.
		Lab.Run("mouse ciTieDir", "wait 20", "hold ciTieDir", "pullw -0.0866 0.05 0 5", "wait 1", "release");
		Assert.Equal(0.4654f, lab.ciTieTra.position.y, 3);
		// Balance must run first and is given 200 frames; only then does Release drop the ball.
		Lab.Run("click MyCanvas/TiaoZhengPannel/Balance", "wait 200", "click MyCanvas/TiaoZhengPannel/Release", "wait 5");
		Assert.True(lab.startDrop);
		Assert.True(lab.ballRigid.useGravity);
		Assert.False(lab.isFixBallPos);
		// The ball starts its fall from a fixed offset of 0.02 right and 0.01 down from the
		// magnet.
		Assert.Equal(lab.ciTieTra.position + new Vector3(0.02f, -0.01f, 0), lab.ball.position);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab017_ReleaseBeforeLevelling_IsRefusedWithHint()
	{
		Lab.Boot("phy_gao_017");
		Host.RunFrames(30);
		// Release with no levelling shows a hint and leaves the drop unstarted.
		Lab.Run("click MyCanvas/TiaoZhengPannel/Release");
		Assert.Contains("Canvas/Message/TipMess [Text]: tishiXianTiaoPing", Host.Dump());
		Assert.False(phy_gao_017.instance.startDrop);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab018_TypedRow_GivesBothForces()
	{
		Lab.Boot("phy_gao_018");
		Host.RunFrames(30);
		// Filling all four inputs of the first row completes it and moves the record index on to
		// 2.
		Lab.Run("input Canvas/Table/Row1/GaoDu 0.3", "input Canvas/Table/Row1/BanJing 0.2", "input Canvas/Table/Row1/ShiJian 10", "input Canvas/Table/Row1/QuanShu 5");
		string dump = Host.Dump();
		Assert.Contains("Canvas/Table/Row1/F_mg [InputField]: 3.3E-1\n", dump);
		Assert.Contains("Canvas/Table/Row1/F_T [InputField]: 9.9E-2\n", dump);
		Assert.Equal(2, Instance018.instances._DataCtrl018.RecordIndex);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab018_RowRetypedAfterClear_MovesOnAgain()
	{
		Lab.Boot("phy_gao_018");
		Host.RunFrames(30);
		Lab.Run("input Canvas/Table/Row1/GaoDu 0.3", "input Canvas/Table/Row1/BanJing 0.2", "input Canvas/Table/Row1/ShiJian 10", "input Canvas/Table/Row1/QuanShu 5");
		// Retyping a cell of a completed row leaves the index at 2.
		Lab.Run("input Canvas/Table/Row1/QuanShu 6");
		Assert.Equal(2, Instance018.instances._DataCtrl018.RecordIndex);
		// After Clear, completing the row again still leaves the index at 2.
		Lab.Run("click Canvas/Table/Clear", "input Canvas/Table/Row1/ShiJian 12", "input Canvas/Table/Row1/QuanShu 6");
		Assert.Equal(2, Instance018.instances._DataCtrl018.RecordIndex);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab018_StopwatchWhileStandInPlace_IsRefusedWithHint()
	{
		Lab.Boot("phy_gao_018");
		Host.RunFrames(30);
		// Ending the stopwatch before the sphere turns is refused with a hint, and the sphere
		// stays still.
		Lab.Run("click Canvas/EndRotataBtn");
		Assert.Contains("Canvas/Message/TipMess [Text]: phy_gao_018_tishi16", Host.Dump());
		Assert.False(Instance018.instances._phy_gao_018.JinShuSphereRotate);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab019_Draw_TracesEllipseOfStringLength()
	{
		Lab.Boot("phy_gao_019");
		Host.RunFrames(30);
		// The 300 frames give the pencil time to finish its trace; drawing is then off and the
		// labels are shown.
		Lab.Run("click Canvas/Draw", "wait 300");
		var lab = phy_gao_019.instance;
		Assert.False(lab.isDraw);
		Assert.True(lab.abcTra.gameObject.activeSelf);
		// Foci at -0.1 and 0.1, string 0.85: a = 0.325, c = 0.1, b = sqrt(a*a - c*c).
		Assert.Equal(0.309f, lab.pencil.position.z, 3);
		Assert.Contains("phy_gao_019/infoText [Text]: 2004AC=0.325m, BC=0.309m, OC=0.1m", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab019_DraggedFocus_MovesTheOtherAndRecomputes()
	{
		Lab.Boot("phy_gao_019");
		Host.RunFrames(30);
		// With the string still 0.85 = 2a + 2c, foci at ±0.2 give a = 0.225 and b = sqrt(0.050625
		// - 0.04) = 0.103.
		Lab.Run("hold leftJiaoDian", "pullw -0.3 0 0 5", "release", "wait 2");
		// Dragging the left focus moves the right one to mirror it about 0.
		Assert.Equal(0.2f, Host.Find("rightJiaoDian").transform.position.x, 4);
		Assert.Contains("phy_gao_019/infoText [Text]: 2004AC=0.225m, BC=0.103m, OC=0.2m", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab020_ClearButton_EmptiesTheCurve()
	{
		Lab.Boot("phy_gao_020");
		Host.RunFrames(30);
		var curve = phy_gao_020_DataSetting.instance.panelSetting.labObjCurve.curves[0];
		// The curve starts with two points, so an empty list afterwards shows that Clear removed
		// them.
		Assert.Equal(2, curve.curveDatas.Count);
		Lab.Run("click DataSetting/curvePanel/ButtonClear");
		Assert.Empty(curve.curveDatas);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab020_RefreshAfterClear_RedrawsWithoutError()
	{
		Lab.Boot("phy_gao_020");
		Host.RunFrames(30);
		// Refresh right after Clear must redraw an empty curve without throwing.
		Lab.Run("click DataSetting/curvePanel/ButtonClear", "click DataSetting/curvePanel/ButtonRefresh");
		Assert.Empty(phy_gao_020_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab021_PushOnLevelTrack_TiltTooSmallAndReleaseRefused()
	{
		Lab.Boot("phy_gao_021");
		Host.RunFrames(30);
		// Pushing the car on a level track is checked against the balance band and fails.
		Lab.Run("mouse hand", "wait 90");
		var lab = Host.Find("phy_gao_021").GetComponent<phy_gao_021>();
		// The left end stays at 0, below the 0.025 to 0.027 band of a balanced track.
		Assert.Contains("Canvas/Message/TipMess [Text]: 53400\n", Host.Dump());
		Assert.False(lab.isBalance);
		// The timer slider is refused while the track is unbalanced: it snaps back to 0 and
		// Release gives a hint.
		Lab.Run("slider Canvas1/Panel/Slider/Fill Area/Fill/Handle1 1", "click Canvas/PanelControl/Release");
		Assert.Equal(0f, lab.OpenSlider.value);
		Assert.Contains("Canvas/Message/TipMess [Text]: 53348\n", Host.Dump());
		Assert.False(lab.TheCarMove);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Lab021_TiltedTrackPush_BalancesAndTimerSwitchesOn()
	{
		Lab.Boot("phy_gao_021");
		Host.RunFrames(30);
		// The left end is lifted before the push, so the balance check passes.
		Lab.Run("hold LeftDir", "pullw 0 0.011 0 5", "release", "mouse hand", "wait 90");
		var lab = Host.Find("phy_gao_021").GetComponent<phy_gao_021>();
		Assert.True(lab.isBalance);   // the left end lifted into 0.025 .. 0.027
		Assert.Contains("Canvas/Message/TipMess [Text]: 53366\n", Host.Dump());
		// Once balanced the slider keeps the value it was set to.
		Lab.Run("slider Canvas1/Panel/Slider/Fill Area/Fill/Handle1 1", "wait 1");
		Assert.Equal(1f, lab.OpenSlider.value);
		Assert.Equal(0, Host.ExceptionCount);
	}
}
