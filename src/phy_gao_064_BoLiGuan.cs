/*
 * Component whose private methods forward camera follow, stop and move requests to the shared
 * phy_gao_064.instance, and set one float parameter on the attached Animator to zero.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class phy_gao_064_BoLiGuan : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void StartFollowing_Camera()
    {
        phy_gao_064.instance.StartFollowing_Camera();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]

    private void StopFollowing_Camera()
    {
        phy_gao_064.instance.StopFollowing_Camera();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]

    private void Animation_Stop()
    {
        // Needs an Animator on this same GameObject; without one, GetComponent returns null and
        // this call throws.
        this.GetComponent<Animator>().SetFloat(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41426), (0f));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]

    private void MoveCamera()
    {
        phy_gao_064.instance.MoveCamera();
    }
}
