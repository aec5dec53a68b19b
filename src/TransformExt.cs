/*
 * Adds an ancestry test to Transform: true when hi is sub or any parent above it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class TransformExt
{
    public static bool BeToHi(this Transform sub, Transform hi)
    {
        if (sub == null) return false;
        if (sub == hi) return true;
        return sub.transform.parent.BeToHi(hi);
    }
}
