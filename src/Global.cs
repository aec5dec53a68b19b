// Object names, prefab paths, a layer, a tag and the save-file path used by CameraMain_S's panel and button
// handlers. The values are not in the code; each names an object or resource, so each holds its own name
// (the save file is written as "strSavedFilePath" in the working folder).
public static class Global
{
    public const string strGmePanelQJXButtons = "strGmePanelQJXButtons";
    public const string strGmeScrollbarQJX = "strGmeScrollbarQJX";
    public const string strSavedFilePath = "strSavedFilePath";
    public const string strPYGCenterPrefab = "strPYGCenterPrefab";
    public const string strIgnoreRaycast2 = "strIgnoreRaycast2";
    public const string strImagePBManualControlHide = "strImagePBManualControlHide";
    public const string strImagePBManualControlShow = "strImagePBManualControlShow";
    public const string strChicken = "strChicken";
    public const string tagRigged = "tagRigged";
    public const string strPYGChicken = "strPYGChicken";
}
