// Language keys and titles of lab 089 (phy_gao_089.cs), named by their pinyin.
// The texts are not in the code; each key holds its own name.
public static class Chinese
{
    public const string chongXinKaiShi = "chongXinKaiShi";
    public const string xuanZhuanJiTou = "xuanZhuanJiTou";
    public const string boLiHe_shiJian = "boLiHe_shiJian";
    public const string boLiHe_jianJie = "boLiHe_jianJie";
    public const string xuanZhuan = "xuanZhuan";
    public const string buZhou_yi_4 = "buZhou_yi_4";
    public const string buZhou_yi_5 = "buZhou_yi_5";
    public const string buZhou_er_4 = "buZhou_er_4";
    public const string buZhou_er_5 = "buZhou_er_5";
}
