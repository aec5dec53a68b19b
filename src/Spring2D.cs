using System;
using System.Runtime.CompilerServices;
using UnityEngine;
[Serializable]
public class Spring2D {
	public int p1;
	public int p2;
	public float restLen;
	public float ks;
	public float kd;
	public float len;
	
	[MethodImpl (MethodImplOptions.NoInlining)]
	public void doCalculateSpringForce (MegaSoft2D mod)
	{
		Vector2 vector = mod.masses[p1].pos - mod.masses[p2].pos;
		float magnitude = vector.magnitude;
		// Hooke term: with length 3, restLen 2 and ks 10, this gives 10.
		float num = (magnitude - restLen) * ks;
		// Projecting the relative velocity on the spring axis damps only motion along the spring.
		float num2 = (Vector2.Dot(mod.masses[p1].vel - mod.masses[p2].vel, vector) * kd) / magnitude;
		Vector2 vector2 = vector * (1f / magnitude);
		vector2 *= -(num + num2);
		mod.masses[p1].force += vector2;
		mod.masses[p2].force -= vector2;
	}
	
	[MethodImpl (MethodImplOptions.NoInlining)]
	public void doCalculateSpringForce1 (MegaSoft2D mod)
	{
		Vector2 normalized = mod.masses[p1].pos - mod.masses[p2].pos;
		// Coincident masses have no direction, so they are skipped and len stays unchanged.
		if (normalized != Vector2.zero)
		{
			float magnitude = normalized.magnitude;
			normalized = normalized.normalized;
			Vector2 vector = -ks * ((magnitude - restLen) * normalized);
			mod.masses[p1].force += vector;
			mod.masses[p2].force -= vector;
			len = magnitude;
		}
	}
	
	[MethodImpl (MethodImplOptions.NoInlining)]
	public void doCalculateSpringForce2 (MegaSoft2D mod)
	{
		Vector2 vector = mod.masses[p1].pos - mod.masses[p2].pos;
		float magnitude = vector.magnitude;
		float num = (magnitude - restLen) * ks;
		// Damps the change in length since len was last stored; in this class only
		// doCalculateSpringForce1 writes len.
		float num2 = (magnitude - len) * kd / magnitude;
		Vector2 vector2 = vector * (1f / magnitude);
		vector2 *= -(num + num2);
		mod.masses[p1].force += vector2;
		mod.masses[p2].force -= vector2;
	}
}
