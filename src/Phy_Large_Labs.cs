/// <summary>
/// Strings of the home catalogue's note tabs, arrows and Close button (_CanvasHomeTongBu_S). Where other
/// parts of that class show the same role, the value is theirs; a name that
/// only keys a lookup holds its own name.
/// </summary>
public static class Phy_Large_Labs
{
    // note type of the 器材 tab (OnQiCaiDown) and of the 步骤 and 原理 tabs (RefreshNotes)
    public static string currentNode = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6882);
    public static string hasNotes = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6890);
    public static string implementationLaws1 = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6906);
    // first letters of a tab's label child (OnJianJieEnter)
    public static string strLabNumber = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(626);
    // a lab of the current topic has a node starting with ">" and the topic (RefreshLabs)
    public static string strIndexOfCurrentNode = ">";
    public static string strInitialize4 = "strInitialize4";
    // PlayerPrefs keys of the window height, width and full-screen flag that Close resets to 900, 1600 and 0
    public static string strQuDaoYinYongXinXi = "strQuDaoYinYongXinXi";
    public static string JianYanLanChaKongJian = "JianYanLanChaKongJian";
    public static string strLight = "strLight";
}
