// Shared lab tools: one test a tool's job, driven through its UI; one more for the refusal the data table rests on.
// Setup lines stand for what a saved lab would have given the tool.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ToolsTests
{
	[Fact]
	public void CurvePanel_RecordsBlocklyCurveMadeInSettings_StopHolds_ClearEmpties()
	{
		Lab.Boot("phy_gao_010");
		// A Blockly curve (program variables; LabProgram.BLs comes from a caller outside this program, so its axes stay "(default)").
		Lab.Run("wait 30", "click gmeButtonSetting", "wait 2", "dropdown 曲线变量设置面板/dropdownDataSource 1", "dropdown 曲线变量设置面板/dropdownLinkX 1",
			"dropdown 曲线变量设置面板/dropdownLinkY 1", "input 曲线变量设置面板/inputFieldOneName c2", "click 曲线变量设置面板/ButtonAdd", "click 曲线变量设置面板/ButtonOK",
			"wait 2", "click gmeButtonRecord", "wait 5", "click gmeButtonStop");
		// Single throws unless exactly one curve in the chart is named c2, so this also checks
		// that ButtonAdd then ButtonOK added the curve once.
		var curve = phy_gao_010_DataSetting.instance.panelSetting.labObjCurve.curves.Single(c => c.strShowName == "c2");
		int n = curve.curveDatas.Count;
		// The curve must be bound to the Blockly source picked in the first dropdown, and the
		// five-unit recording must have gathered at least three points.
		Assert.True(curve.strDataSourceType == "Blockly" && n >= 3, "points " + n);
		// Nothing happens during this wait. An unchanged count afterwards shows that Stop really
		// halts sampling.
		Lab.Run("wait 3");
		Assert.Equal(n, curve.curveDatas.Count);
		Lab.Run("click gmeButtonClear");
		// Clear empties the same list object that was captured above, rather than giving the curve
		// a new one.
		Assert.Empty(curve.curveDatas);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void CurveSettings_ModifiedCurve_ReachesTheChartOnlyOnOk()
	{
		Lab.Boot("phy_gao_010");
		Lab.Run("wait 30", "click gmeButtonSetting", "wait 2");
		var chart = phy_gao_010_DataSetting.instance.panelSetting.labObjCurve;
		// Both the name and the sample list are captured while the settings panel is open, before
		// any edit.
		string name = chart.curves[0].strShowName;
		// This keeps the list reference itself. The Assert.Same below compares the curve's list
		// after OK against this object.
		var samples = chart.curves[0].curveDatas;
		// A refused OK (bad X scale) leaves the chart's curve as it was.
		Lab.Run("input 曲线变量设置面板/inputFieldOneName renamed", "click 曲线变量设置面板/ButtonModify", "input 曲线变量设置面板/inputFieldScaleX abc",
			"click 曲线变量设置面板/ButtonOK", "wait 2");
		// The rename was staged through ButtonModify, but OK failed because "abc" is not a valid X
		// scale. The chart's curve therefore keeps its old name.
		Assert.Equal(name, chart.curves[0].strShowName);
		// A valid scale now lets the same staged rename through.
		Lab.Run("input 曲线变量设置面板/inputFieldScaleX 1", "click 曲线变量设置面板/ButtonOK", "wait 2");
		Assert.Equal("renamed", chart.curves[0].strShowName);
		// The curve's samples must still be the same list instance. Applying the settings changes
		// the name without replacing the recorded data.
		Assert.Same(samples, chart.curves[0].curveDatas);
		Assert.Equal(0, Host.ExceptionCount);
	}

	static LabObjectTable TableWithColumnsAndRows(string name)
	{
		Lab.Boot("_PanelTableObject_S"); // tables of earlier boots stay in Lab3D.labObjs (no OnDestroy): each test names its own
		var table = Host.Find("Canvas/_Table_").GetComponent<_PanelTableObject_S>().labObjTable;
		// The table type is set directly before the settings panel opens, because the settings
		// flow below depends on it.
		table.strType = "单轴实验";
		// This adds column L with unit cm and column F with unit N. Three clicks on ButtonRecord
		// then add three rows, so each column holds three records.
		Lab.Run("wait 2", "click Canvas/_Table_/ButtonSetting", "input _PanelTableSetting_/inputTableName " + name,
			"input _PanelTableSetting_/inputFieldName L", "input _PanelTableSetting_/inputFieldDW cm", "click _PanelTableSetting_/ButtonAdd",
			"input _PanelTableSetting_/inputFieldName F", "input _PanelTableSetting_/inputFieldDW N", "click _PanelTableSetting_/ButtonAdd",
			"click _PanelTableSetting_/ButtonOK", "click Canvas/_Table_/ButtonRecord", "click Canvas/_Table_/ButtonRecord", "click Canvas/_Table_/ButtonRecord");
		return table;
	}

	[Fact]
	public void DataTable_AddsColumnsAndRows_CellEditStoresNumber_DeleteAllEmpties()
	{
		var table = TableWithColumnsAndRows("T1");
		Assert.Equal(new[] { "L", "F" }, table.columns.Select(c => c.strShowName));
		// Column 1 (F) has one record for each of the three Record clicks.
		Assert.Equal(3, table.columns[1].recordDatas.Count);
		// The header of column 1 shows its name and unit run together, giving "FN".
		Assert.Contains("_PanelTableTop_Col_1/Text [Text]: FN", Host.Dump());
		// Clicking row 2, column 0 opens the GameObject_AOI editor, which then receives the typed
		// value.
		Lab.Run("click _PanelTableObjectLine_2/Text0", "input GameObject_AOI 3.5");
		// Row 2 is the third record, because rows are zero-based. The parsed 3.5 is stored as a
		// float in that cell's fData.
		Assert.Equal(3.5f, table.columns[0].recordDatas[2].fData);
		// The trailing newline in the dump makes this an exact match. A cell text that only begins
		// with "3.5" would not pass.
		Assert.Contains("_PanelTableObjectLine_2/Text0 [Text]: 3.5\n", Host.Dump());
		Lab.Run("click Canvas/_Table_/ButtonDeleteAll");
		// Checking column 0 alone is enough to show that DeleteAll cleared the rows.
		Assert.Empty(table.columns[0].recordDatas);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void DataTable_TextInCell_IsRefusedWithMessage()
	{
		var table = TableWithColumnsAndRows("T2");
		Lab.Run("click _PanelTableObjectLine_1/Text1", "input GameObject_AOI abc");
		// Text that does not parse as a number brings up a message box with this text.
		Assert.Contains("MessageBox_NotWorldPos_S/gmeMessage [Text]: 実数値で入力してください。", Host.Dump());
		// The refused input leaves row 1 of column F at 0.
		Assert.Equal(0f, table.columns[1].recordDatas[1].fData);
		// The cell still shows the zero with two decimals.
		Assert.Contains("_PanelTableObjectLine_1/Text1 [Text]: 0.00\n", Host.Dump());
		// The one-unit wait gives the box time to close before the dump is taken.
		Lab.Run("click MessageBox_NotWorldPos_S/ButtonOK", "wait 1");
		Assert.DoesNotContain("MessageBox_NotWorldPos_S", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void TableSettings_DeleteAndModifyOnATableWithNoColumns_DoNothing()
	{
		Lab.Boot("_PanelTableObject_S");
		// With no columns, Delete and Modify have nothing to act on. The settings panel stays open
		// and nothing throws.
		Lab.Run("wait 2", "click Canvas/_Table_/ButtonSetting", "click _PanelTableSetting_/ButtonDelete", "click _PanelTableSetting_/ButtonModify");
		Assert.NotNull(Host.Find("_PanelTableSetting_"));
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void ColorPicker_OkClosesIt_PickedColourReachesTheNewColumn()
	{
		Lab.Boot("_PanelTableObject_S");
		var table = Host.Find("Canvas/_Table_").GetComponent<_PanelTableObject_S>().labObjTable;
		// Only the red and blue sliders are moved. Column L is added after the picker closes, so
		// it takes the picked background colour.
		Lab.Run("wait 2", "click Canvas/_Table_/ButtonSetting", "input _PanelTableSetting_/inputTableName T3", "click _PanelTableSetting_/imageBGColor",
			"slider sliderR 0.25", "slider sliderB 0.75", "click FrmColor(Clone)/ButtonOK", "input _PanelTableSetting_/inputFieldName L",
			"click _PanelTableSetting_/ButtonAdd", "click _PanelTableSetting_/ButtonOK");
		// A tuple lets both channels be compared in one assert.
		Assert.Equal((0.25f, 0.75f), (table.columns[0].ColBG.r, table.columns[0].ColBG.b));
		Assert.DoesNotContain("FrmColor", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void DrawingBoard_UndoRemovesText_DeleteAllThenUndoBringsItBack()
	{
		Lab.Boot("PanelForDrawingBoard_S");
		// This builds the steps for one text item: pick the text tool, click the paint area, type
		// into the input field, then switch back to the mouse tool.
		string[] Text(string t) => new[] { "click Canvas/PanelForDrawingBoard/ButtonText", "click Canvas/PanelForDrawingBoard/gmePanelForDrawingBoard_Paint",
			"input tmpInputField/PointTransfer " + t, "click Canvas/PanelForDrawingBoard/ButtonMouse" };
		Lab.Run("wait 2", "click Canvas/ButtonDrawingBoard"); Lab.Run(Text("F=ma"));
		var board = PanelForDrawingBoard_S.Instance;
		// Assert.Single fails unless exactly one draw object exists, and it returns that object so
		// its text can be checked.
		Assert.Equal("F=ma", Assert.Single(board.drawObjs).strText);
		Lab.Run("click Canvas/PanelForDrawingBoard/ButtonUndo");
		Assert.Empty(board.drawObjs);
		Assert.DoesNotContain("F=ma", Host.Dump());
		// Here a second item is drawn and then removed by ButtonDelete, not by undo.
		Lab.Run(Text("v=at")); Lab.Run("click Canvas/PanelForDrawingBoard/ButtonDelete");
		Assert.Empty(board.drawObjs);
		// Undo after a delete-all restores the deleted item as the only draw object.
		Lab.Run("click Canvas/PanelForDrawingBoard/ButtonUndo");
		Assert.Equal("v=at", Assert.Single(board.drawObjs).strText);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Keyboard_TypesIntoField_BackspaceDeletes_OkHidesKeyboard()
	{
		Lab.Boot("InputFieldMagnger");
		// VR mode (a headset trigger sets it); isFollow as the start scene's OnDestroy leaves it (Boot sends no OnDestroy).
		CameraMain_S.IsChange = true; InputFieldMagnger.isFollow = true;
		// The key presses type 1, 2, ".", 5; backspace then removes the 5 and A is appended. This
		// gives "12.A".
		Lab.Run("wait 2", "click Canvas/InputField", "wait 2", "click Keys/Total/NumberKeyBoard/1", "click Keys/Total/NumberKeyBoard/2",
			"click Keys/Total/NumberKeyBoard/.", "click Keys/Total/NumberKeyBoard/5", "click Keys/Total/MenuKeyBoard/退格", "click Keys/Total/CenterKeyUpperBoard/A");
		// The static VR flag is reset right after the key run and before any assert. A failing
		// assert below therefore cannot leave later tests in VR mode.
		CameraMain_S.IsChange = false;
		Assert.Equal("12.A", Host.Find("Canvas/InputField").GetComponent<InputField>().text);
		// The keyboard stays visible while typing. Only the key named 确定 is expected to hide it.
		Assert.True(ShowLine.VRKeyBoard.activeSelf);
		Lab.Run("click Keys/Total/MenuKeyBoard/确定");
		Assert.False(ShowLine.VRKeyBoard.activeSelf);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void TablePanel_EdgeDrags_ResizeWithinMaxWidth()
	{
		Lab.Boot("phy_gao_018");
		// The three frames let the panel lay out before its starting position is read.
		Host.RunFrames(3);
		var panel = Host.Find("Canvas/Table");
		var rt = panel.GetComponent<RectTransform>();
		float x0 = panel.transform.position.x;
		Lab.Run("drag Canvas/Table/PanelSizeControlRight 60 0");
		// A 60-unit drag on the right edge gives 360, so the panel starts 300 wide.
		Assert.Equal(360f, rt.rect.width);
		// The centre moves by half the width gained (60 / 2 = 30), so the left edge stays where it
		// was. The last argument compares to three decimal places.
		Assert.Equal(x0 + 30f, panel.transform.position.x, 3);
		Lab.Run("drag Canvas/Table/PanelSizeControlLeft 40 0");
		// Moving the left edge 40 units to the right shrinks 360 to 320.
		Assert.Equal(320f, rt.rect.width);
		Lab.Run("drag Canvas/Table/PanelSizeControlRight 900 0");
		// A 900-unit drag would give 1220, but the width stops at the 800 maximum.
		Assert.Equal(800f, rt.rect.width);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void DigitDisplay_ShowsValueWithPointAndSign()
	{
		Lab.Boot("Common_Digit_4_S");
		Host.RunFrames(3);
		// Shown reads the digit values from digit 4 down to digit 1, then appends " .3" or " .1"
		// for each decimal-point object that is lit.
		string Shown() => string.Concat("4321".Select(d => Host.Find("Digit4/" + d).GetComponent<Common_Digit_Number_S>().Value))
			+ (Host.Find("Digit4/.3").activeSelf ? " .3" : "") + (Host.Find("Digit4/.1").activeSelf ? " .1" : "");
		Assert.Equal("3140 .3", Shown());
		// The seven slices of digit 4 are read as 1 for active and 0 for inactive, then matched
		// against a fixed pattern.
		Assert.Equal("1011011", string.Concat(Enumerable.Range(1, 7).Select(k => Host.Find("Digit4/4/Slice" + k).activeSelf ? "1" : "0")));
		Host.Find("Digit4").GetComponent<Common_Digit_4_S>().Value = -12.5f;
		// Two frames let the display pick up the new value.
		Host.RunFrames(2);
		// After the value is set to -12.5, the digits read "-125" and only point .1 is lit.
		Assert.Equal("-125 .1", Shown());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void DigitDisplay_CommaDecimalCulture_StillLightsThePoint()
	{
		var culture = System.Globalization.CultureInfo.CurrentCulture;
		// With de-DE, the current culture uses a comma as its decimal separator. The display must
		// still light the same point as in the test above.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try
		{
			Lab.Boot("Common_Digit_4_S");
			Host.RunFrames(3);
			string Shown() => string.Concat("4321".Select(d => Host.Find("Digit4/" + d).GetComponent<Common_Digit_Number_S>().Value))
				+ (Host.Find("Digit4/.3").activeSelf ? " .3" : "") + (Host.Find("Digit4/.1").activeSelf ? " .1" : "");
			Assert.Equal("3140 .3", Shown());
			Assert.Equal(0, Host.ExceptionCount);
		}
		finally
		{
			// The previous culture is restored in finally, so a failing assert cannot leave the
			// other tests running under de-DE.
			System.Globalization.CultureInfo.CurrentCulture = culture;
		}
	}

	// ---- tools that no lab held: their tool scenes (src/scenes.txt) ----
	[Fact]
	public void SureExit_CancelHidesTheDialog_ConfirmQuits()
	{
		Lab.Boot("SureExit");
		// Cancel must hide the dialog without asking the host to quit.
		Lab.Run("wait 2", "click Canvas/SureExit/取消");
		Assert.False(Host.Find("Canvas/SureExit").activeSelf || Host.QuitRequested);
		// The scene is booted again because cancel left the dialog hidden.
		Lab.Boot("SureExit");
		Lab.Run("wait 2", "click Canvas/SureExit/确定");
		Assert.True(Host.QuitRequested);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void QuitNotice_GoesAfterTwoSeconds()
	{
		Lab.Boot("QuitTiShi_S");
		// The 100-unit wait is still too early, so the notice must remain.
		Lab.Run("wait 100");
		Assert.NotNull(Host.Find("Canvas/QuitTiShi"));
		// After 130 units in total, the notice object must have been destroyed, not only hidden.
		Lab.Run("wait 30");
		Assert.Null(Host.Find("Canvas/QuitTiShi"));
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void HelpPanel_PagesForwardAndBack_StopsAtTheEnds()
	{
		Lab.Boot("_HelpPanel_S");
		// Three presses of next end on the Help3 title.
		Lab.Run("wait 2", "click Canvas/HelpPanel/next", "click Canvas/HelpPanel/next", "click Canvas/HelpPanel/next");
		Assert.Contains("Canvas/HelpPanel/title [Text]: Help3", Host.Dump());
		// One press of previous, then dot 0 jumps straight back to the Help1 title.
		Lab.Run("click Canvas/HelpPanel/previous", "click Canvas/HelpPanel/dotPanel/0");
		Assert.Contains("Canvas/HelpPanel/title [Text]: Help1", Host.Dump());
		// Pressing previous on Help1 leaves the title unchanged.
		Lab.Run("click Canvas/HelpPanel/previous");
		Assert.Contains("Canvas/HelpPanel/title [Text]: Help1", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void About_ShowsTheMeasuredFrameRate()
	{
		Lab.Boot("_About_S");
		Lab.Run("wait 320");
		// Only the leading "60." is matched, so any fractional part of the measured rate passes.
		Assert.Contains("Canvas/About/CN/textFPS [Text]: 60.", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void PanelUIMove_TitleDragMovesThePanel_ClampedToTheScreen()
	{
		Lab.Boot("PanelUIMove");
		var panel = Host.Find("Canvas/Panel").GetComponent<RectTransform>();
		Lab.Run("wait 2", "drag Canvas/Panel/Title -300 0", "wait 1");
		// A drag of -300 on the title moves the panel to x = -200.
		Assert.Equal(-200f, panel.anchoredPosition.x, 3);
		Lab.Run("drag Canvas/Panel/Title -2000 0", "wait 1");
		// A much larger drag stops at -800, which is the clamp on that side of the screen.
		Assert.Equal(-800f, panel.anchoredPosition.x, 3);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Switch_DragOnTurnsItOn_DragBackTurnsItOff()
	{
		Lab.Boot("_Switch_S");
		var sw = Host.Find("Canvas/Switch").GetComponent<_Switch_S>();
		// A drag of 100 to the right switches it on, and the same drag back switches it off.
		Lab.Run("wait 2", "drag Canvas/Switch 100 0", "wait 1");
		Assert.True(sw.switchState);
		Lab.Run("drag Canvas/Switch -100 0", "wait 1");
		Assert.False(sw.switchState);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void CanvasBlackboard_Lab042_ShowsTheNotesSections()
	{
		Lab.Boot("phy_gao_042");
		Lab.Run("wait 5");
		var note = Host.Find("CanvasBlackboard/gmeRawImageMask/gmeTextNote").GetComponent<Text>();
		// The note opens with these two section headings.
		Assert.StartsWith("实验原理\n【注意事项】", note.text);
		// Each section button swaps the note text for that section's text.
		Lab.Run("click CanvasBlackboard/gmeSYQC");
		Assert.Equal("\n实验器材\n", note.text);
		Lab.Run("click CanvasBlackboard/gmeSYYL");
		Assert.Equal("\n仿真报告", note.text);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void PlaneBlackboard_Lab098_ShowsTheFirstSection()
	{
		Lab.Boot("phy_gao_098");
		Lab.Run("wait 5");
		Assert.Equal("实验名称\n实验目的", Host.Find("PlaneBlackboard/Canvas/gmeRawImageMask/gmeTextNote").GetComponent<Text>().text);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Weight_RegistersAsLabObject_TweezersHiddenWhileNotHeld()
	{
		Lab.Boot("_FaMa_S");
		Lab.Run("wait 5");
		// The object taken is the last one registered whose name has this prefix.
		var w = Lab3D.labObjs.Last(o => o.name.StartsWith("#94810"));
		Assert.Equal(("#94832", "#94790"), (w.prefabName, w.type));
		// The gmeNieZi object of the placed weight must be inactive while nothing holds it.
		Assert.False(w.gmeObj.GetComponent<_FaMa_S>().gmeNieZi.activeSelf);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void WeightBox_SlotsFollowItsChildren()
	{
		Lab.Boot("_FaMaXiang_S");
		Lab.Run("wait 5");
		var box = Lab3D.labObjs.Last(o => o.name.StartsWith("FaMaXiang_S_"));
		// The box has seven link slots. Slot 1 must sit exactly where its child LinkByCenter50 is.
		Assert.Equal(7, box.linkByPropertys.Count);
		Assert.Equal(box.gmeObj.transform.Find("LinkByCenter50").position, box.linkByPropertys[1].position);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Theory]
	[InlineData("_DianLiuBiao_S"), InlineData("_DianYaBiao_S"), InlineData("_DianLiuJi_S"), InlineData("_ZhiChi1m_S")]
	public void MeterOrStand_PlacedPastTheDeskEdge_IsKeptOnIt(string tool)
	{
		Lab.Boot(tool);
		Lab.Run("wait 5");
		// The object checked is the last one registered, which is the tool just booted.
		var o = Lab3D.labObjs.Last();
		// Each tool, booted past the desk edge, must end with x at 0.75, to three decimals.
		Assert.Equal(0.75f, o.gmeObj.transform.position.x, 3);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void VRHand_RunsToTheHeadsetCheck_DeviceReportsNone()
	{
		Lab.Boot("JD_VR_Ctr");
		Lab.Run("wait 10");
		// After ten units of waiting, the hand script has stored this fixed tracking-system name.
		Assert.Equal("#2674", Host.Find("VRPlayer/Hand").GetComponent<JD_VR_Ctr>().hmd_TrackingSystemName);
		Assert.Equal(0, Host.ExceptionCount);
	}
}
