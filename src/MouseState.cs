// Missing project class: values of the int Lab3D.mouseState. The code sets 1 on press and 0 on release
// (Lab3D.cs UpdateLinkTos, JD_VR_Ctr.cs), so Up = 0 and Left = 1; the other states are not set by any
// code here, so they only need values of their own.
public static class MouseState
{
    public const int Up = 0;
    public const int Left = 1;
    public const int TiaoZheng = 2;
    public const int mouseDoubleClick = 3;
    public const int UpYes = 4;
    public const int UpNo = 5;
    public const int OnlyShort = 6;
    public const int OnlyLong = 7;
}
