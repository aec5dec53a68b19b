using System.Collections.Generic;

// The lab's variable table (BL = 变量, variable) that curves and tables read by
// name (_PanelCurveObject_S.Update, _PanelTableObject_S.OnButtonRecordClick); an unknown name gives -1.
public static class LabProgram
{
    public class BL
    {
        public string name;
        public string strValue;
    }

    public static List<BL> BLs = new List<BL>();

    public static int NameToIndex(string name)
    {
        return BLs.FindIndex(bl => bl.name == name);
    }
}
