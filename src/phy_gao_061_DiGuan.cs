/*
 * Snaps this object into a fixed spot when a collider with one particular name enters its trigger,
 * unless the shared phy_gao_061 instance has isHuiFa set. It then raises diGuanEnter on that
 * instance and leaves layer 8.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using vJiGl01UUJfXfNWas3;

public class phy_gao_061_DiGuan : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnTriggerEnter(Collider other)
    {
        if (other.name != DyyVDbaRvM1YfIq9il.KX0HrYNeb(72850))
        {
            return;
        }
        if (phy_gao_061.instance.isHuiFa)
        {
            return;
        }
        // Moving to layer 0 below makes this check fail afterwards, so the snap runs once until
        // something restores layer 8.
        if (this.gameObject.layer != 8)
        {
            return;
        }
        phy_gao_061.instance.diGuanEnter = true;
        this.transform.position = new Vector3(0.03f, 0.35f, 0f);
        this.gameObject.layer = 0;
    }
}
