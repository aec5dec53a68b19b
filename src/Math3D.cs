/*
 * Geometry helpers on Unity vectors: they project a point onto a plane or onto a line or segment,
 * intersect a line with a plane, and turn a 2D direction into an angle. Each method works only on
 * its arguments and shares no state. Small absolute tolerances catch degenerate input.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public static class Math3D
{
    public static int intVar1;
    
    //点到平面的垂足
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Vector3 GetFootOfPlane3D(Vector3 point, Vector3 vp, Vector3 pp)
    {
        float a = vp.x, b = vp.y, c = vp.z;
        float d = -a * pp.x - b * pp.y - c * pp.z;
        // f is the plane equation value divided by the squared normal length, so point minus
        // normal times f lands on the plane. For example, normal (0,0,2) through (0,0,1) and point
        // (3,4,5) give d=-2 and f=2, so the foot is (3,4,1).
        float f = (a * point.x + b * point.y + c * point.z + d) / (a * a + b * b + c * c);
        return new Vector3(point.x - a * f, point.y - b * f, point.z - c * f);
    }

    //求直线与平面的交点
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Vector3 CrossPointOfLineAndPlane(Vector3 m, Vector3 vl, Vector3 n, Vector3 vp)
    {
        Vector3 vit;
        float vpx, vpy, vpz, vpt;
        vpx = vp.x;
        vpy = vp.y;
        vpz = vp.z;
        vit = n - m;
        vpt = vit.x * vpx + vit.y * vpy + vit.z * vpz;
        float fenzi, fenmu;
        fenzi = vpx * vl.x + vpy * vl.y + vpz * vl.z;
        fenmu = Mathf.Abs(fenzi);
        // If the line direction is nearly perpendicular to the plane normal, the line runs
        // parallel to the plane. The method then returns a far-off point of 1e20 on each axis
        // instead of dividing by near zero.
        if (fenmu < 0.0000000001)
        {
            return new Vector3(1e+20f, 1e+20f, 1e+20f);
        }
        else
        {
            float t;
            // t scales vl so that m plus t times vl satisfies (point - n)·vp = 0.
            t = vpt / fenzi;
            vit.x = m.x + vl.x * t;
            vit.y = m.y + vl.y * t;
            vit.z = m.z + vl.z * t;
            return vit;
        }
    }

    //求点到直线的垂足(IsIn为true时垂足限制在线段内)
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Vector3 GetFootOfLine3D(Vector3 point, Vector3 begin, Vector3 end, bool IsIn)
    {
        Vector3 crossVec = Vector3.zero;
        float u, x, y, z;

        x = begin.x - end.x;
        y = begin.y - end.y;
        z = begin.z - end.z;
        // A zero-length segment has no direction, so begin is returned before dividing by its
        // squared length.
        if (Mathf.Abs(x) < 0.000001 && Mathf.Abs(y) < 0.000001 && Mathf.Abs(z) < 0.000001)
        {
            return begin;
        }

        // u is the projection parameter along begin-end, measured from begin. For begin (0,0,0),
        // end (2,0,0) and point (3,1,0), u is -6/4 = -1.5, so the foot is (3,0,0).
        u = (point.x - begin.x) * (begin.x - end.x) + (point.y - begin.y) * (begin.y - end.y) + (point.z - begin.z) * (begin.z - end.z);
        u /= x * x + y * y + z * z;
        crossVec.x = begin.x + u * x;
        crossVec.y = begin.y + u * y;
        crossVec.z = begin.z + u * z;

        if (IsIn)
        {
            float distance = Vector3.Distance(begin, end);
            float toBegin = Vector3.Distance(crossVec, begin);
            float toEnd = Vector3.Distance(crossVec, end);
            // The foot lies outside the segment when its two endpoint distances sum to more than
            // the segment length, with a relative tolerance. It is then clamped to the nearer
            // endpoint. In the example above the sums are 3+1 > 2, so end is returned.
            if (toBegin + toEnd - distance > distance * 0.000001)
            {
                if (toBegin < toEnd)
                {
                    return begin;
                }
                return end;
            }
        }

        return crossVec;
    }

    //平面向量(x,y)的角度，返回0到2π的弧度
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static float XYToRad(float x, float y)
    {
        float rad = 0;
        if (Mathf.Abs(x) < 0.000001)
        {
            if (Mathf.Abs(y) < 0.000001)
            {
                rad = 0;
            }
            else if (y > 0)
            {
                rad = Mathf.PI / 2;
            }
            else
            {
                rad = 3 * Mathf.PI / 2;
            }
        }
        else
        {
            rad = Mathf.Atan(y / x);
            // Atan only covers -π/2 to π/2, so adding π moves left-half vectors into the correct
            // half-plane.
            if (x < 0)
            {
                rad += Mathf.PI;
            }
        }
        // Negative angles from the fourth quadrant wrap into 0 to 2π. For example, x=1 and y=-1
        // give -π/4, which becomes 7π/4.
        if (rad < 0)
        {
            rad += 2 * Mathf.PI;
        }
        return rad;
    }
}
