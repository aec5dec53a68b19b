// Names of the curve panel's child objects and the curve setting values
// (曲线设置) used by phy_gao_001_PanelCurveObject_S. Names only need to match among themselves;
// strDataSourceTable is the source phy_gao_001_QuXianSetting gives its curve ("Manual"), and
// OnButtonClearClick deletes children starting with "Curve" and "Point" (the script-drawn dots/lines).
public static class phy_gao_001_LabObjectQuXianSetting_S
{
    public const string nameGameObject = "PanelCurveObject";
    public const string nameCurve = "Curve_";
    public const string nameLine = "PointLine_";
    public const string nameToggle = "Toggle_";
    public const string nameToggleChild = "Label";
    public const string nameXtext = "TableDot_";
    public const string nameYtext = "TableLine_";
    public const string nameXtextNumber = "TextXNumber_";
    public const string nameYtextNumber = "TextYNumber_";
    public const string nameXSubToggle = "PanelXSub_";
    public const string nameYSubToggle = "PanelYSub_";
    public const string nameSettingPosObject = "Prefabs/PanelToolCurveObjectSetting";
    public const string strDataSourceScript = "Script";
    public const string strDataSourceTable = "Manual";
    public const string strValuePoint = "Dot";
    public const string strValueCurve = "Line";
    public const string strShowWhereLeft = "Left";
    public const string strShowWhereRight = "Right";
    public const string strShowWhereLeftDown = "LeftDown";
    public const string strShowWhereRightDown = "RightDown";
}
