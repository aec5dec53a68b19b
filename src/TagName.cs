// The language keys of lab 049 (phy_gao_049.cs ChangeLanguage, record/show buttons,
// steps; also its title and notes names). Each only keys Lab3D.languagesDic, so each holds its own name.
public static class TagName
{
    /// <summary>
    /// B and phy_gao_049_B are separate keys: a lookup matches the whole string, so text stored
    /// under one is not found under the other.
    /// </summary>
    public const string B = "B";
    public const string PHY_gao_049title = "PHY_gao_049title";
    public const string biaoti_Text = "biaoti_Text";
    public const string jiantou_Text = "jiantou_Text";
    public const string phy_gao_049Note = "phy_gao_049Note";
    public const string phy_gao_049_AandV = "phy_gao_049_AandV";
    public const string phy_gao_049_B = "phy_gao_049_B";
    public const string phy_gao_049_I = "phy_gao_049_I";
    public const string phy_gao_049_T = "phy_gao_049_T";
    public const string phy_gao_049_bg = "phy_gao_049_bg";
    public const string phy_gao_049_q = "phy_gao_049_q";
    public const string phy_gao_049_tu = "phy_gao_049_tu";
    public const string qizi = "qizi";
    public const string shijian = "shijian";
    public const string shipin = "shipin";
    public const string tishi3 = "tishi3";
    public const string tishi4 = "tishi4";
    public const string tishi5 = "tishi5";
    public const string tishi6 = "tishi6";
    /// <summary>
    /// The _Text keys are separate entries from the bare forms: tishi_Text and tishi3 are distinct
    /// keys, not one text with a suffix added.
    /// </summary>
    public const string tishi_Text = "tishi_Text";
    public const string tuichu_Text = "tuichu_Text";
    public const string vrqiehuan_Text = "vrqiehuan_Text";
    public const string xihua = "xihua";
    public const string yincang_Text = "yincang_Text";
    public const string zhongxinshiyan_Text = "zhongxinshiyan_Text";
    /// <summary>
    /// Changing a value here changes which dictionary entry lab 049 reads; a constant's name can be
    /// renamed freely as long as its value stays the same.
    /// </summary>
    public const string zuxiaoren = "zuxiaoren";
}
