// Stand-in for the Curvy splines asset (global namespace; no registry serves it): plain components.
// No spline mesh is built; Refresh does nothing.
using UnityEngine;

public class SplinePathMeshBuilder : MonoBehaviour
{
    public void Refresh() { }
}

public class CurvySpline : MonoBehaviour
{
    public void Refresh() { }
    public void RefreshPoints() { }
}

public class CurvySplineSegment : MonoBehaviour { }
