using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

// Further Lab3D names, constants and shared state that the labs and panels read. Values come
// from the callers where they show them; a constant that only names an object or keys a lookup holds
// its own name.
public static partial class Lab3D
{
    // the generic curve panel tests the same places with "点"/"线" and "左上"/"右上"/"左下"/"右下"
    // (_PanelCurveObject_S.Update and ReFreshCurveList); lab 009 compares its twin code with "PosW"
    // (phy_gao_009_PanelCurveObject_S.ReFreshCurveTable and ReFreshCurveBL)
    public static string DrawType_Dot = "点";
    public static string DrawType_Line = "线";
    public static string ShowWhere_Left_Up = "左上";
    public static string ShowWhere_Right_Up = "右上";
    public static string ShowWhere_Left_Down = "左下";
    public static string ShowWhere_Right_Down = "右下";
    public static string strPosDataSource = "PosW";
    public static string DataSourceType_RecordTime = "DataSourceType_RecordTime";
    // a prefix of Resources paths; other paths start at the Resources root ("Prefabs/...")
    public static string strLabCorePath = "";
    // object names and language keys: their own names
    public static string LINE1 = "LINE1";
    public static string LINE2 = "LINE2";
    public static string noteNamePY = "noteNamePY";
    public static string currentSceneCanvasName = "currentSceneCanvasName";
    public static string canvasName = "canvasName";
    public static string vrCanvas = "vrCanvas";
    public static string camera = "camera";
    public static string TIANJIACICHANG = "TIANJIACICHANG";
    public static string XIAOCICHANG = "XIAOCICHANG";
    public static string a_InvariantLanguages = "a_InvariantLanguages";
    public static Dictionary<string, string> negativeStanceDic = new Dictionary<string, string> { { "研究频率特点", "研究频率特点" } };
    // state nothing here writes: the defaults stand
    public static string mouseUpObjectName = "";
    public static int currentLanguage;
    public static bool isStart0;
    public static int iTrailLength;
    public static float fManualOffsetX;
    public static float fManualOffsetY;
    // frames per second a recording step assumes (1 / FPS s, phy_gao_075_PanelCurveObject_S.fStepTimeForRecord): this host's fixed rate
    public static float FPS = 60f;

    public enum eMouseState { }

    public static class TranslateType
    {
        public const int Default = (int)LineType.RL;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetVariableName<T>(Expression<Func<T>> expression)
    {
        return ((MemberExpression)expression.Body).Member.Name;
    }

    // string literals of phy_gao_034 held in fields: object names and language keys hold their own names;
    // TempString268 is the number format of the meter readings (ToString), so a plain two-decimal format
    public static readonly TempStrings instance = new TempStrings();
    public class TempStrings
    {
        public string TempString1 = "TempString1", TempString2 = "TempString2", TempString3 = "TempString3", TempString4 = "TempString4",
            TempString5 = "TempString5", TempString6 = "TempString6", TempString7 = "TempString7", TempString268 = "0.00",
            TempString269 = "TempString269", TempString270 = "TempString270", TempString271 = "TempString271", TempString272 = "TempString272",
            TempString360 = "TempString360", TempString1290 = "TempString1290", TempString1294 = "TempString1294", TempString1298 = "TempString1298",
            TempString1300 = "TempString1300", TempString1302 = "TempString1302", TempString1304 = "TempString1304",
            TempString1306 = "TempString1306", TempString1308 = "TempString1308", TempString1310 = "TempString1310";
    }
}
