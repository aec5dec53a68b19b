// Values of the int Lab3D.mouseState. The code sets 1 on press and 0 on release
// (Lab3D.cs UpdateLinkTos, JD_VR_Ctr.cs), so Up = 0 and Left = 1. UpYes/UpNo and OnlyShort/OnlyLong are read
// where sibling labs read 0 and 1 (phy_gao_043's lever follows its handle while UpNo, snaps shut on UpYes;
// phy_gao_081 starts on OnlyShort as phy_gao_077 on 0, and its VR branch, where JD_VR_Ctr sets only 0 and 1,
// looks on OnlyLong as phy_gao_001 on 1), so they are the released and the held mouse. The mouse loop
// (CameraMain_S.Update) sets TiaoZheng on a right press and mouseDoubleClick on a second left press on the same
// object within 0.3 s: the states 2 and 3 that open the right-click menu (CameraMain_S.ShowPopMenu).
public static class MouseState
{
    public const int Up = 0;
    public const int Left = 1;
    public const int TiaoZheng = 2;
    public const int mouseDoubleClick = 3;
    public const int UpYes = Up;
    public const int UpNo = Left;
    public const int OnlyShort = Up;
    public const int OnlyLong = Left;
}
