/*
 * Holds a fixed catalogue of 107 labs as four parallel static arrays, so that one index gives a
 * code string, a name, a node string and a demo flag for the same lab. It answers two kinds of
 * lookup: a code to the lab's display name, and a code to its index. init fills all four arrays
 * and sets labCount. It must run before SceneNameToLabName or SceneNameToIndex, because both scan
 * only the first labCount entries, and labCount is 0 until then. Every lookup is a linear scan
 * that compares the caller's string with strUnityNO[i] by value, then reads the other arrays at
 * the matching index. Name lookups drop the first three characters of the stored name.
 */
using UnityEngine;

/// <summary>
/// The class is static, so there is one copy of every array and setting for the whole program. Any
/// caller can read or overwrite the public arrays directly, and every lookup sees those changes.
/// </summary>
public static class Phy_Gao_Labs
{    
    /// <summary>
    /// Finds the first index whose strUnityNO entry equals unityNO and returns that lab's name
    /// without its first three characters. It scans the whole array length (107) rather than
    /// labCount, so it also runs before init. In that case a non-null code matches nothing, an
    /// error is logged and "" is returned.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string GetLabNameFromUnityNO(string unityNO)
    {
        int i;
        // The bound is strUnityNO.Length, not labCount, so changing labCount has no effect on this
        // method's search range.
        for (i = 0; i < strUnityNO.Length; i++)
        {
            // String == compares ordinally by value and is case-sensitive, so "PHY_GAO_001" does
            // not match "phy_gao_001". Because the first match returns, a duplicate code later in
            // the array can never be reached.
            if (strUnityNO[i] == unityNO)
            {
                // Substring(3, Length - 3) keeps everything after the third character. For
                // example, a 10-character entry yields its last 7 characters, and a 3-character
                // entry yields "". An entry shorter than 3 characters throws
                // ArgumentOutOfRangeException.
                return strLabName[i].Substring(3, strLabName[i].Length - 3);
            }
        }
        // On a miss, logs an error whose text is the string returned by KX0HrYNeb(26160) with the
        // unknown code appended. It then returns "" rather than null, so callers can compare or
        // concatenate the result without a null check.
        Debug.LogError(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26160) + unityNO);
        return "";
    }

    /// <summary>
    /// Fills the catalogue by assigning each slot of strUnityNO, strLabNode and strLabName by
    /// explicit index, then sets labCount and the demo flags. Calling it again writes the same
    /// values, and it never clears isDemo. The lookups depend on this having run: before it,
    /// labCount is 0 and the code array holds only nulls.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void init()
    {
        // Index order does not follow code number order. "phy_gao_106" sits at index 8 and
        // "phy_gao_107" at index 18, so from index 19 on each index is one more than the code's
        // number. For example, "phy_gao_020" is at index 21, and SceneNameToIndex returns 21 for
        // it.
        strUnityNO[0] = "phy_gao_001";
        strUnityNO[1] = "phy_gao_002";
        strUnityNO[2] = "phy_gao_003";
        strUnityNO[3] = "phy_gao_004";
        strUnityNO[4] = "phy_gao_005";
        strUnityNO[5] = "phy_gao_006";
        strUnityNO[6] = "phy_gao_007";
        strUnityNO[7] = "phy_gao_008";
        strUnityNO[8] = "phy_gao_106";
        strUnityNO[9] = "phy_gao_009";
        strUnityNO[10] = "phy_gao_010";
        strUnityNO[11] = "phy_gao_011";
        strUnityNO[12] = "phy_gao_012";
        strUnityNO[13] = "phy_gao_013";
        strUnityNO[14] = "phy_gao_014";
        strUnityNO[15] = "phy_gao_015";
        strUnityNO[16] = "phy_gao_016";
        strUnityNO[17] = "phy_gao_017";
        strUnityNO[18] = "phy_gao_107";
        strUnityNO[19] = "phy_gao_018";
        strUnityNO[20] = "phy_gao_019";
        strUnityNO[21] = "phy_gao_020";
        strUnityNO[22] = "phy_gao_021";
        strUnityNO[23] = "phy_gao_022";
        strUnityNO[24] = "phy_gao_023";
        strUnityNO[25] = "phy_gao_024";
        strUnityNO[26] = "phy_gao_025";
        strUnityNO[27] = "phy_gao_026";
        strUnityNO[28] = "phy_gao_027";
        strUnityNO[29] = "phy_gao_028";
        strUnityNO[30] = "phy_gao_029";
        strUnityNO[31] = "phy_gao_030";
        strUnityNO[32] = "phy_gao_031";
        strUnityNO[33] = "phy_gao_032";
        strUnityNO[34] = "phy_gao_033";
        strUnityNO[35] = "phy_gao_034";
        strUnityNO[36] = "phy_gao_035";
        strUnityNO[37] = "phy_gao_036";
        strUnityNO[38] = "phy_gao_037";
        // This slot is the only code set from a call instead of a literal. Lookups match whatever
        // string that call returns.
        strUnityNO[39] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28876);
        strUnityNO[40] = "phy_gao_039";
        strUnityNO[41] = "phy_gao_040";
        strUnityNO[42] = "phy_gao_041";
        strUnityNO[43] = "phy_gao_042";
        strUnityNO[44] = "phy_gao_043";
        strUnityNO[45] = "phy_gao_044";
        strUnityNO[46] = "phy_gao_045";
        strUnityNO[47] = "phy_gao_046";
        strUnityNO[48] = "phy_gao_047";
        strUnityNO[49] = "phy_gao_048";
        strUnityNO[50] = "phy_gao_049";
        strUnityNO[51] = "phy_gao_050";
        strUnityNO[52] = "phy_gao_051";
        strUnityNO[53] = "phy_gao_052";
        strUnityNO[54] = "phy_gao_053";
        strUnityNO[55] = "phy_gao_054";
        strUnityNO[56] = "phy_gao_055";
        strUnityNO[57] = "phy_gao_056";
        strUnityNO[58] = "phy_gao_057";
        strUnityNO[59] = "phy_gao_058";
        strUnityNO[60] = "phy_gao_059";
        strUnityNO[61] = "phy_gao_060";
        strUnityNO[62] = "phy_gao_061";
        strUnityNO[63] = "phy_gao_062";
        strUnityNO[64] = "phy_gao_063";
        strUnityNO[65] = "phy_gao_064";
        strUnityNO[66] = "phy_gao_065";
        strUnityNO[67] = "phy_gao_066";
        strUnityNO[68] = "phy_gao_067";
        strUnityNO[69] = "phy_gao_068";
        strUnityNO[70] = "phy_gao_069";
        strUnityNO[71] = "phy_gao_070";
        strUnityNO[72] = "phy_gao_071";
        strUnityNO[73] = "phy_gao_072";
        strUnityNO[74] = "phy_gao_073";
        strUnityNO[75] = "phy_gao_074";
        strUnityNO[76] = "phy_gao_075";
        strUnityNO[77] = "phy_gao_076";
        strUnityNO[78] = "phy_gao_077";
        strUnityNO[79] = "phy_gao_078";
        strUnityNO[80] = "phy_gao_079";
        strUnityNO[81] = "phy_gao_080";
        strUnityNO[82] = "phy_gao_081";
        strUnityNO[83] = "phy_gao_082";
        strUnityNO[84] = "phy_gao_083";
        strUnityNO[85] = "phy_gao_084";
        strUnityNO[86] = "phy_gao_085";
        strUnityNO[87] = "phy_gao_086";
        strUnityNO[88] = "phy_gao_087";
        strUnityNO[89] = "phy_gao_088";
        strUnityNO[90] = "phy_gao_089";
        strUnityNO[91] = "phy_gao_090";
        strUnityNO[92] = "phy_gao_091";
        strUnityNO[93] = "phy_gao_092";
        strUnityNO[94] = "phy_gao_093";
        strUnityNO[95] = "phy_gao_094";
        strUnityNO[96] = "phy_gao_095";
        strUnityNO[97] = "phy_gao_096";
        strUnityNO[98] = "phy_gao_097";
        strUnityNO[99] = "phy_gao_098";
        strUnityNO[100] = "phy_gao_099";
        strUnityNO[101] = "phy_gao_100";
        strUnityNO[102] = "phy_gao_101";
        strUnityNO[103] = "phy_gao_102";
        strUnityNO[104] = "phy_gao_103";
        strUnityNO[105] = "phy_gao_104";
        strUnityNO[106] = "phy_gao_105";

        // Node strings are often shared by neighbouring labs: indices 0 and 1 both use argument
        // 26222, and 41–44 all use 29056. Some values also recur non-adjacently, such as 29456 at
        // 49 and 54–56, 30518 at 66, 67 and 73, and 31962 at 92, 93, 95 and 96. No method in this
        // class reads strLabNode.
        strLabNode[0] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26222);
        strLabNode[1] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26222);
        strLabNode[2] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26338);
        strLabNode[3] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26408);
        strLabNode[4] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26408);
        strLabNode[5] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26506);
        strLabNode[6] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26582);
        strLabNode[7] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26652);
        strLabNode[8] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26652);
        strLabNode[9] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26652);
        strLabNode[10] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26786);
        strLabNode[11] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26858);
        strLabNode[12] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26968);
        strLabNode[13] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27056);
        strLabNode[14] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27134);
        strLabNode[15] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27134);
        strLabNode[16] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27248);
        strLabNode[17] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27248);
        strLabNode[18] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27248);
        strLabNode[19] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27410);
        strLabNode[20] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27482);
        strLabNode[21] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27556);
        strLabNode[22] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27626);
        strLabNode[23] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27734);
        strLabNode[24] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27800);
        strLabNode[25] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27800);
        strLabNode[26] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27920);
        strLabNode[27] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27998);
        strLabNode[28] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28090);
        strLabNode[29] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28090);
        strLabNode[30] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28210);
        strLabNode[31] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28286);
        strLabNode[32] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28388);
        strLabNode[33] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28494);
        strLabNode[34] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28494);
        strLabNode[35] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28612);
        strLabNode[36] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28706);
        strLabNode[37] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28706);
        strLabNode[38] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28816);
        strLabNode[39] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28928);
        strLabNode[40] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28928);
        strLabNode[41] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29056);
        strLabNode[42] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29056);
        strLabNode[43] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29056);
        strLabNode[44] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29056);
        strLabNode[45] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29236);
        strLabNode[46] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29236);
        strLabNode[47] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29360);
        strLabNode[48] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29360);
        strLabNode[49] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29456);
        strLabNode[50] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29516);
        strLabNode[51] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29516);
        strLabNode[52] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29638);
        strLabNode[53] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29638);
        strLabNode[54] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29456);
        strLabNode[55] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29456);
        strLabNode[56] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29456);
        strLabNode[57] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29838);
        strLabNode[58] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29938);
        strLabNode[59] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29938);
        strLabNode[60] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30090);
        strLabNode[61] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30184);
        strLabNode[62] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30272);
        strLabNode[63] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30272);
        strLabNode[64] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30272);
        strLabNode[65] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30418);
        strLabNode[66] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30518);
        strLabNode[67] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30518);
        strLabNode[68] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30634);
        strLabNode[69] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30732);
        strLabNode[70] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30824);
        strLabNode[71] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30824);
        strLabNode[72] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30824);
        strLabNode[73] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30518);
        strLabNode[74] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30996);
        strLabNode[75] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30996);
        strLabNode[76] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31100);
        strLabNode[77] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31100);
        strLabNode[78] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31186);
        strLabNode[79] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31186);
        strLabNode[80] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31186);
        strLabNode[81] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31340);
        strLabNode[82] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31340);
        strLabNode[83] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31442);
        strLabNode[84] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31538);
        strLabNode[85] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31538);
        strLabNode[86] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31538);
        strLabNode[87] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31662);
        strLabNode[88] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31740);
        strLabNode[89] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31824);
        strLabNode[90] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31824);
        strLabNode[91] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31824);
        strLabNode[92] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31962);
        strLabNode[93] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31962);
        strLabNode[94] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32082);
        strLabNode[95] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31962);
        strLabNode[96] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31962);
        strLabNode[97] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32226);
        strLabNode[98] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32314);
        strLabNode[99] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32398);
        strLabNode[100] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32398);
        strLabNode[101] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32398);
        strLabNode[102] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32398);
        strLabNode[103] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32554);
        strLabNode[104] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32554);
        strLabNode[105] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32656);
        strLabNode[106] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32740);

        // Each name must sit at the same index as its code in strUnityNO, since both name lookups
        // read strLabName[i] at the index where the code matched. Every stored name needs at least
        // three leading characters, because lookups strip them before returning.
        strLabName[0] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26194);
        strLabName[1] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26270);
        strLabName[2] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26300);
        strLabName[3] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26388);
        strLabName[4] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26456);
        strLabName[5] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26482);
        strLabName[6] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26558);
        strLabName[7] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26626);
        strLabName[8] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26696);
        strLabName[9] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26724);
        strLabName[10] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26756);
        strLabName[11] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26832);
        strLabName[12] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(26932);
        strLabName[13] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27020);
        strLabName[14] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27108);
        strLabName[15] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27186);
        strLabName[16] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27220);
        strLabName[17] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27318);
        strLabName[18] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27340);
        strLabName[19] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27370);
        strLabName[20] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27454);
        strLabName[21] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27526);
        strLabName[22] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27594);
        strLabName[23] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27706);
        strLabName[24] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27782);
        strLabName[25] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27864);
        strLabName[26] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27880);
        strLabName[27] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(27978);
        strLabName[28] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28056);
        strLabName[29] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28148);
        strLabName[30] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28166);
        strLabName[31] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28266);
        strLabName[32] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28354);
        strLabName[33] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28450);
        strLabName[34] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28556);
        strLabName[35] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28590);
        strLabName[36] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28680);
        strLabName[37] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28748);
        strLabName[38] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28780);
        strLabName[39] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(28902);
        strLabName[40] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29002);
        strLabName[41] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29034);
        strLabName[42] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29122);
        strLabName[43] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29160);
        strLabName[44] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29180);
        strLabName[45] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29200);
        strLabName[46] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29306);
        strLabName[47] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29342);
        strLabName[48] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29404);
        strLabName[49] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29424);
        strLabName[50] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29498);
        strLabName[51] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29578);
        strLabName[52] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29604);
        strLabName[53] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29706);
        strLabName[54] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29740);
        strLabName[55] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29758);
        strLabName[56] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29778);
        strLabName[57] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29800);
        strLabName[58] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29902);
        strLabName[59] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30012);
        strLabName[60] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30044);
        strLabName[61] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30152);
        strLabName[62] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30250);
        strLabName[63] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30336);
        strLabName[64] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30356);
        strLabName[65] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30394);
        strLabName[66] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30486);
        strLabName[67] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30566);
        strLabName[68] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30598);
        strLabName[69] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30704);
        strLabName[70] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30796);
        strLabName[71] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30888);
        strLabName[72] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30914);
        strLabName[73] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30932);
        strLabName[74] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30958);
        strLabName[75] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31048);
        strLabName[76] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31082);
        strLabName[77] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31150);
        strLabName[78] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31164);
        strLabName[79] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31240);
        strLabName[80] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31278);
        strLabName[81] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31312);
        strLabName[82] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31396);
        strLabName[83] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31420);
        strLabName[84] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31496);
        strLabName[85] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31594);
        strLabName[86] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31612);
        strLabName[87] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31636);
        strLabName[88] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31714);
        strLabName[89] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31800);
        strLabName[90] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31886);
        strLabName[91] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31918);
        strLabName[92] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31936);
        strLabName[93] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32022);
        strLabName[94] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32054);
        strLabName[95] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32142);
        strLabName[96] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32172);
        strLabName[97] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32204);
        strLabName[98] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32286);
        strLabName[99] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32374);
        strLabName[100] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32434);
        strLabName[101] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32464);
        strLabName[102] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32494);
        strLabName[103] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32524);
        strLabName[104] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32610);
        strLabName[105] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32634);
        strLabName[106] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32722);

        // 107 equals the length of all four arrays, and it bounds the loops in SceneNameToLabName
        // and SceneNameToIndex. A larger value would make those loops index past the end and throw
        // IndexOutOfRangeException. A smaller one would hide the tail entries from them while
        // GetLabNameFromUnityNO still finds those entries.
        labCount = 107;
        // Writes the count (107) to the Unity console each time init runs.
        Debug.Log(labCount);

        // Twenty slots are flagged true here; every other slot keeps the bool default, false. The
        // indices are array positions, not code numbers. For example, isDemo[28] belongs to
        // "phy_gao_027" and isDemo[5] belongs to "phy_gao_006", as set in strUnityNO above.
        isDemo[1] = true;
        isDemo[3] = true;
        isDemo[5] = true;
        isDemo[11] = true;
        isDemo[14] = true;
        isDemo[17] = true;
        isDemo[28] = true;
        isDemo[31] = true;
        isDemo[40] = true;
        isDemo[43] = true;
        isDemo[46] = true;
        isDemo[48] = true;
        isDemo[57] = true;
        isDemo[62] = true;
        isDemo[81] = true;
        isDemo[85] = true;
        isDemo[89] = true;
        isDemo[93] = true;
        isDemo[95] = true;
        isDemo[101] = true;
    }

    /// <summary>
    /// Does the same code-to-name lookup as GetLabNameFromUnityNO, with two differences. It scans
    /// only the first labCount entries, and it returns "" silently on a miss. Before init it always
    /// returns "", because labCount is 0. The same three-character strip and the same
    /// minimum-length rule apply to the matched name.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string SceneNameToLabName(string strSceneName)
    {
        for (int i = 0; i < labCount; i++)
        {
            if (strUnityNO[i] == strSceneName)
            {
                return strLabName[i].Substring(3, strLabName[i].Length - 3);
            }
        }
        return "";
    }

    /// <summary>
    /// Returns the position of the first entry in strUnityNO equal to strSceneName, or -1 if none
    /// of the first labCount entries match. A non-negative result can be used directly to index
    /// strLabName, strLabNode and isDemo. For example, "phy_gao_106" gives 8, so isDemo[8] is that
    /// lab's demo flag, which init leaves false.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int SceneNameToIndex(string strSceneName)
    {
        // Before init, labCount is 0, so the loop body never runs and the result is always -1.
        for (int i = 0; i < labCount; i++)
        {
            if (strUnityNO[i] == strSceneName)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// All four arrays are sized 107 and indexed in parallel. Adding a lab means growing every
    /// array, adding matching assignments in init, and updating labCount, all together.
    /// </summary>
    public static string[] strUnityNO = new string[107];
    public static string[] strLabName = new string[107];
    public static string[] strLabNode = new string[107];
    public static bool[] isDemo = new bool[107];
    /// <summary>
    /// Starts at 0, so the labCount-bounded lookups find nothing until init sets it to 107.
    /// </summary>
    public static int labCount = 0;

    /// <summary>
    /// Static field initializers run no later than the first access to any static field of this
    /// class, so these two calls happen before init or any lookup uses the arrays.
    /// </summary>
    private static string target = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32808);
    private static string source = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(32852);

    /// <summary>
    /// Both start as empty strings and are public, so any caller can set them. No method in this
    /// class assigns or reads them.
    /// </summary>
    public static string currentNode = "";
    public static string currentScene = "";
    // Resources folder of this catalogue ("Titles/" + eName + "/Lab_Titile", "PreFabs/" + eName + "/Items/..."): its own name
    public static string eName = "eName";
    /// <summary>
    /// Starts at 1.0f. It is shared public state that no method in this class reads or changes.
    /// </summary>
    public static float ScrollbarVerticalValue = 1.0f;

    /// <summary>
    /// Starts false. No method in this class reads or sets it.
    /// </summary>
    public static bool isPassNetFailed = false;
}
