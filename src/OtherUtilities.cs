using System.Collections.Generic;
using UnityEngine;

// The two helpers lab 002 (phy_gao_002) calls from this namespace, declared from their call sites.
namespace OtherUtilities
{
    public static class ShiYiTu
    {
        // 示意图 计算位移: called only in FunBuState.YunSu2, which no code sets; the lost computation is not rebuilt.
        public static void JiSuan_WeiYi3(List<Vector3> samples, float a, float b, float c, float d, float e, float f, float g, float h, int Round_UPosi, int Round_V, int Round_A) { }
    }

    public static class ZhuoJi_YunSu_S1
    {
        // Speed multiplier of the accelerated run (phy_gao_002.HuaKuai_MoveJiaSu); nothing sets it, so it stays 1.
        public static float current_multiple = 1f;
    }
}
