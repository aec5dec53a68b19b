// Language keys of lab 106 (phy_gao_106.cs). The texts are not in the code;
// each key holds its own name.
public static class StaticDic
{
    public const string key_295 = "key_295";
    public const string key_311 = "key_311";
    public const string key_349 = "key_349";
    public const string key_350 = "key_350";
    public const string key_375 = "key_375";
}
