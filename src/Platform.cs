// The running platform (Instance087.Update). Nothing here sets it, so it stays
// the desktop value 0, which is not the two-player VR value.
public static class Platform
{
    public const int Vr2Player = 1;
    public static int fePlatform = 0;
}
