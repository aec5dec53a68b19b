/*
 * Adds one spring's force between masses p1 and p2 of a MegaSoft2D, equal and opposite on each.
 * The variants damp by relative velocity, not at all (recording the length in len), or by length
 * change since len.
 */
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
		Vector2 delta = mod.masses[p1].pos - mod.masses[p2].pos;
		float magnitude = delta.magnitude;
		float hookeTerm = (magnitude - restLen) * ks;
		// Relative velocity is projected onto delta and scaled by kd; dividing by magnitude turns
		// it into the speed along the spring.
		float dampingTerm = (Vector2.Dot(mod.masses[p1].vel - mod.masses[p2].vel, delta) * kd) / magnitude;
		Vector2 springForce = delta * (1f / magnitude);
		// With masses 3 apart on x, restLen 2, ks 10 and no damping, hookeTerm is 10 and p1 gets
		// force (-10,0), pulling it toward p2.
		springForce *= -(hookeTerm + dampingTerm);
		mod.masses[p1].force += springForce;
		mod.masses[p2].force -= springForce;
	}
	
	[MethodImpl (MethodImplOptions.NoInlining)]
	public void doCalculateSpringForce1 (MegaSoft2D mod)
	{
		Vector2 normalized = mod.masses[p1].pos - mod.masses[p2].pos;
		if (normalized != Vector2.zero)
		{
			float magnitude = normalized.magnitude;
			normalized = normalized.normalized;
			Vector2 springForce = -ks * ((magnitude - restLen) * normalized);
			mod.masses[p1].force += springForce;
			mod.masses[p2].force -= springForce;
			len = magnitude;
		}
	}
	
	[MethodImpl (MethodImplOptions.NoInlining)]
	public void doCalculateSpringForce2 (MegaSoft2D mod)
	{
		Vector2 delta = mod.masses[p1].pos - mod.masses[p2].pos;
		float magnitude = delta.magnitude;
		float hookeTerm = (magnitude - restLen) * ks;
		float dampingTerm = (magnitude - len) * kd / magnitude;
		Vector2 springForce = delta * (1f / magnitude);
		springForce *= -(hookeTerm + dampingTerm);
		mod.masses[p1].force += springForce;
		mod.masses[p2].force -= springForce;
	}
}
