// Stand-in for the MegaFiers mesh-deformation asset (global namespace; no registry serves it): plain data.
// The lattice points and soft-body masses are kept as the code sets them; no mesh is deformed.
using System.Collections.Generic;
using UnityEngine;

public class MegaFFD2x2x2 : MonoBehaviour
{
    public Vector3[] pt = new Vector3[8];

    public int GridIndex(int i, int j, int k) => i * 4 + j * 2 + k;
}

public class MegaSoft2D : MonoBehaviour
{
    public class Mass { public Vector2 pos, vel, force; }

    public List<Mass> masses = new List<Mass>();
}

public static class MegaModifiers
{
    public static bool ThreadingOn;
}

public enum MegaAxis { }

public enum MegaAffect { }
