/*
 * Holds a dot's colour flags, materials and selection number; Start caches the mesh renderer,
 * clears the flags and zeroes the green and red counters that all dots share.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.XR;
using Valve.VR;

public class phy_gao_001_Dot : UnityEngine.MonoBehaviour
{
	public Material blackMat;

	public Material redMat;

	public Material greenMat;

	public MeshRenderer mesh;

	public bool isGreen;

	public bool isRed;

	public int beSelectedNum;

	public static int greenDotNum;

	public static int redDotNum;

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Start()
	{
		mesh = GetComponent<MeshRenderer>();
		// These counters are static, so every dot's Start resets the shared totals, not only its
		// own.
		greenDotNum = 0;
		redDotNum = 0;
		isGreen = false;
		isRed = false;
		beSelectedNum = -1;
	}
}
