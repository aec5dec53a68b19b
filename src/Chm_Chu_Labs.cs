/*
 * Maps each unity number to a lab name through two parallel arrays of 39 entries. The static
 * constructor allocates the arrays empty, and init fills every slot from KX0HrYNeb by numeric key.
 * GetLabNameFromUnityNO scans the number array and returns the paired name minus its first three
 * characters. Until init has run, every slot is null, so lookups fail and log an error.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public static class Chm_Chu_Labs
{
	/// <summary>
	/// Parallel to strLabName: slot i here holds the key whose name sits in strLabName[i], so both
	/// arrays must be edited together.
	/// </summary>
	public static string[] strUnityNO;
	/// <summary>
	/// Stored names carry a three-character prefix that GetLabNameFromUnityNO strips on output.
	/// </summary>
	public static string[] strLabName;
	/// <summary>
	/// Assigned once in the static constructor; not read by any code in this class.
	/// </summary>
	private static string target;
	private static string source;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetLabNameFromUnityNO(string unityNO)
	{
		// Linear scan over all 39 slots; with duplicate numbers, the lowest index wins.
		for (int i = 0; i < strUnityNO.Length; i++)
		{
			// Before init runs, slots are null. A null unityNO then matches slot 0, and the
			// Substring below throws NullReferenceException.
			if (strUnityNO[i] == unityNO)
			{
				// Keeps everything after the first three characters, e.g. "ABCDEF" gives "DEF". A
				// stored name of exactly three characters yields "", and a shorter one throws
				// ArgumentOutOfRangeException.
				return strLabName[i].Substring(3, strLabName[i].Length - 3);
			}
		}
		// Reached only when no slot matches. The error is logged, and the "" returned is the same
		// result a three-character stored name gives.
		Debug.LogError(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22004));
		return "";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void init()
	{
		// Fills pairs in index order, each pair from a KX0HrYNeb call with its own numeric key.
		// Calling init again reassigns the same values, and the arrays already exist because the
		// static constructor runs before this body.
		strUnityNO[0] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22038);
		strLabName[0] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22064);
		strUnityNO[1] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22082);
		strLabName[1] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22108);
		strUnityNO[2] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22138);
		strLabName[2] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22164);
		strUnityNO[3] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22206);
		strLabName[3] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22232);
		strUnityNO[4] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22256);
		strLabName[4] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22282);
		strUnityNO[5] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22306);
		strLabName[5] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22332);
		strUnityNO[6] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22364);
		strLabName[6] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22390);
		strUnityNO[7] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22422);
		strLabName[7] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22448);
		strUnityNO[8] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22476);
		strLabName[8] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22502);
		strUnityNO[9] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22542);
		strLabName[9] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22568);
		strUnityNO[10] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22606);
		strLabName[10] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22632);
		strUnityNO[11] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22658);
		strLabName[11] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22684);
		strUnityNO[12] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22704);
		strLabName[12] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22730);
		strUnityNO[13] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22752);
		strLabName[13] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22778);
		strUnityNO[14] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22802);
		strLabName[14] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22828);
		strUnityNO[15] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22858);
		strLabName[15] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22884);
		strUnityNO[16] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22914);
		strLabName[16] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22940);
		strUnityNO[17] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22972);
		strLabName[17] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22998);
		strUnityNO[18] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23030);
		strLabName[18] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23056);
		strUnityNO[19] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23086);
		strLabName[19] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23112);
		strUnityNO[20] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23136);
		strLabName[20] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23162);
		strUnityNO[21] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23202);
		strLabName[21] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23228);
		strUnityNO[22] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23254);
		strLabName[22] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23280);
		strUnityNO[23] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23308);
		strLabName[23] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23334);
		strUnityNO[24] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23352);
		strLabName[24] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23378);
		strUnityNO[25] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23398);
		strLabName[25] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23424);
		strUnityNO[26] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23448);
		strLabName[26] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23474);
		strUnityNO[27] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23506);
		strLabName[27] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23532);
		strUnityNO[28] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23560);
		strLabName[28] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23586);
		strUnityNO[29] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23604);
		strLabName[29] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23630);
		strUnityNO[30] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23648);
		strLabName[30] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23674);
		strUnityNO[31] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23716);
		strLabName[31] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23742);
		strUnityNO[32] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23768);
		strLabName[32] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23794);
		strUnityNO[33] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23822);
		strLabName[33] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23848);
		strUnityNO[34] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23876);
		strLabName[34] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23902);
		strUnityNO[35] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23926);
		strLabName[35] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23952);
		strUnityNO[36] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23994);
		strLabName[36] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24020);
		strUnityNO[37] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24048);
		strLabName[37] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24074);
		strUnityNO[38] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24096);
		// Index 38 is the last slot, so init fills the 39-slot arrays exactly; a new pair needs a
		// larger array in the static constructor as well.
		strLabName[38] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24122);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static Chm_Chu_Labs()
	{
		// Runs first, before any field of this class is assigned, so the arrays are still null
		// during this call.
		cH8IXcwQY4Peh2qpAn.xrUtBVoaXtCT6B0w6a.jJ3ZUugzlbB5O();
		// The size 39 matches indices 0 to 38 set in init, and a lookup walks all of them.
		strUnityNO = new string[39];
		strLabName = new string[39];
		// target and source are fetched through the same KX0HrYNeb lookup as the table entries.
		target = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24144);
		source = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24188);
	}
}
