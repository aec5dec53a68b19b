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
		var curve = phy_gao_010_DataSetting.instance.panelSetting.labObjCurve.curves.Single(c => c.strShowName == "c2");
		int n = curve.curveDatas.Count;
		Assert.True(curve.strDataSourceType == "Blockly" && n >= 3, "points " + n);
		Lab.Run("wait 3");
		Assert.Equal(n, curve.curveDatas.Count);
		Lab.Run("click gmeButtonClear");
		Assert.Empty(curve.curveDatas);
		Assert.Equal(0, Host.ExceptionCount);
	}

	static LabObjectTable TableWithColumnsAndRows(string name)
	{
		Lab.Boot("_PanelTableObject_S"); // tables of earlier boots stay in Lab3D.labObjs (no OnDestroy): each test names its own
		var table = Host.Find("Canvas/_Table_").GetComponent<_PanelTableObject_S>().labObjTable;
		table.strType = "单轴实验";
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
		Assert.Equal(3, table.columns[1].recordDatas.Count);
		Assert.Contains("_PanelTableTop_Col_1/Text [Text]: FN", Host.Dump());
		Lab.Run("click _PanelTableObjectLine_2/Text0", "input GameObject_AOI 3.5");
		Assert.Equal(3.5f, table.columns[0].recordDatas[2].fData);
		Assert.Contains("_PanelTableObjectLine_2/Text0 [Text]: 3.5\n", Host.Dump());
		Lab.Run("click Canvas/_Table_/ButtonDeleteAll");
		Assert.Empty(table.columns[0].recordDatas);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void DataTable_TextInCell_IsRefusedWithMessage()
	{
		var table = TableWithColumnsAndRows("T2");
		Lab.Run("click _PanelTableObjectLine_1/Text1", "input GameObject_AOI abc");
		Assert.Contains("MessageBox_NotWorldPos_S/gmeMessage [Text]: 実数値で入力してください。", Host.Dump());
		Assert.Equal(0f, table.columns[1].recordDatas[1].fData);
		Assert.Contains("_PanelTableObjectLine_1/Text1 [Text]: 0.00\n", Host.Dump());
		Lab.Run("click MessageBox_NotWorldPos_S/ButtonOK", "wait 1");
		Assert.DoesNotContain("MessageBox_NotWorldPos_S", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void ColorPicker_OkClosesIt_PickedColourReachesTheNewColumn()
	{
		Lab.Boot("_PanelTableObject_S");
		var table = Host.Find("Canvas/_Table_").GetComponent<_PanelTableObject_S>().labObjTable;
		Lab.Run("wait 2", "click Canvas/_Table_/ButtonSetting", "input _PanelTableSetting_/inputTableName T3", "click _PanelTableSetting_/imageBGColor",
			"slider sliderR 0.25", "slider sliderB 0.75", "click FrmColor(Clone)/ButtonOK", "input _PanelTableSetting_/inputFieldName L",
			"click _PanelTableSetting_/ButtonAdd", "click _PanelTableSetting_/ButtonOK");
		Assert.Equal((0.25f, 0.75f), (table.columns[0].ColBG.r, table.columns[0].ColBG.b));
		Assert.DoesNotContain("FrmColor", Host.Dump());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void DrawingBoard_UndoRemovesText_DeleteAllThenUndoBringsItBack()
	{
		Lab.Boot("PanelForDrawingBoard_S");
		string[] Text(string t) => new[] { "click Canvas/PanelForDrawingBoard/ButtonText", "click Canvas/PanelForDrawingBoard/gmePanelForDrawingBoard_Paint",
			"input tmpInputField/PointTransfer " + t, "click Canvas/PanelForDrawingBoard/ButtonMouse" };
		Lab.Run("wait 2", "click Canvas/ButtonDrawingBoard"); Lab.Run(Text("F=ma"));
		var board = PanelForDrawingBoard_S.Instance;
		Assert.Equal("F=ma", Assert.Single(board.drawObjs).strText);
		Lab.Run("click Canvas/PanelForDrawingBoard/ButtonUndo");
		Assert.Empty(board.drawObjs);
		Assert.DoesNotContain("F=ma", Host.Dump());
		Lab.Run(Text("v=at")); Lab.Run("click Canvas/PanelForDrawingBoard/ButtonDelete");
		Assert.Empty(board.drawObjs);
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
		Lab.Run("wait 2", "click Canvas/InputField", "wait 2", "click Keys/Total/NumberKeyBoard/1", "click Keys/Total/NumberKeyBoard/2",
			"click Keys/Total/NumberKeyBoard/.", "click Keys/Total/NumberKeyBoard/5", "click Keys/Total/MenuKeyBoard/退格", "click Keys/Total/CenterKeyUpperBoard/A");
		CameraMain_S.IsChange = false;
		Assert.Equal("12.A", Host.Find("Canvas/InputField").GetComponent<InputField>().text);
		Assert.True(ShowLine.VRKeyBoard.activeSelf);
		Lab.Run("click Keys/Total/MenuKeyBoard/确定");
		Assert.False(ShowLine.VRKeyBoard.activeSelf);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void TablePanel_EdgeDrags_ResizeWithinMaxWidth()
	{
		Lab.Boot("phy_gao_018");
		Host.RunFrames(3);
		var panel = Host.Find("Canvas/Table");
		var rt = panel.GetComponent<RectTransform>();
		float x0 = panel.transform.position.x;
		Lab.Run("drag Canvas/Table/PanelSizeControlRight 60 0");
		Assert.Equal(360f, rt.rect.width);
		Assert.Equal(x0 + 30f, panel.transform.position.x, 3);
		Lab.Run("drag Canvas/Table/PanelSizeControlLeft 40 0");
		Assert.Equal(320f, rt.rect.width);
		Lab.Run("drag Canvas/Table/PanelSizeControlRight 900 0");
		Assert.Equal(800f, rt.rect.width);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void DigitDisplay_ShowsValueWithPointAndSign()
	{
		Lab.Boot("Common_Digit_4_S");
		Host.RunFrames(3);
		string Shown() => string.Concat("4321".Select(d => Host.Find("Digit4/" + d).GetComponent<Common_Digit_Number_S>().Value))
			+ (Host.Find("Digit4/.3").activeSelf ? " .3" : "") + (Host.Find("Digit4/.1").activeSelf ? " .1" : "");
		Assert.Equal("3140 .3", Shown());
		Assert.Equal("1011011", string.Concat(Enumerable.Range(1, 7).Select(k => Host.Find("Digit4/4/Slice" + k).activeSelf ? "1" : "0")));
		Host.Find("Digit4").GetComponent<Common_Digit_4_S>().Value = -12.5f;
		Host.RunFrames(2);
		Assert.Equal("-125 .1", Shown());
		Assert.Equal(0, Host.ExceptionCount);
	}
}
