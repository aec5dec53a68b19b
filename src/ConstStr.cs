// Names compared with hit objects, tags, layers and Lab3D.showModel/typeOf3D
// (CameraMain_S.MoveGameObjectByMouse, ClearAll, UpdateShowModel). Untagged is Unity's built-in tag; the
// others only name a layer, link type or display mode, so each holds its own name.
public static class ConstStr
{
    public const string GROUNDCHECK = "GROUNDCHECK";
    public const string ROBOTLD301 = "ROBOTLD301";
    public const string Untagged = "Untagged";
    public const string LED_HOME = "LED_HOME";
    public const string LED_COMPLETE = "LED_COMPLETE";
    public const string LED_HOME_2DE6116 = "LED_HOME_2DE6116";
    public const string LED_PROJECTION3D = "LED_PROJECTION3D";
    public const string T2DE6116G30 = "T2DE6116G30";
    public const string T3DE6116G30 = "T3DE6116G30";
    public const string T2DA3D10 = "T2DA3D10";
    public const string T3DA6116 = "T3DA6116";
}
