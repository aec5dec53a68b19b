using System;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Serializable lets Unity save instances of this class field by field inside the serialized data
/// of whatever holds them.
/// </summary>
[Serializable]
public class MegaSculptCurve
{
	public AnimationCurve curve;

	public MegaAxis axis;

	public MegaAffect affectOffset;

	public MegaAffect affectScale;

	public bool enabled;

	public float weight;

	public string name;

	public Color regcol;

	public bool uselimits;

	/// <summary>
	/// Create returns a new instance in which every field has its default value: curve is null,
	/// weight is 0, and enabled and uselimits are false.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static MegaSculptCurve Create()
	{
		return new MegaSculptCurve();
	}

	internal static bool AlwaysTrue() { return true; }

	internal static bool AlwaysFalse() { return false; }
}
