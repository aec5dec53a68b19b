/*
 * Once the mouse state leaves 1, eases the object back to resetPos with identity local rotation.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class phy_gao_061_ResetPos : MonoBehaviour
{
    private bool isSelectLookMove;

    public float traMoveSpeed;
    public Vector3 resetPos;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        if (Lab3D.mouseState == 1)
        {
            this.isSelectLookMove = true;
            return;
        }
        if (!this.isSelectLookMove)
        {
            return;
        }
        // Covers a fixed fraction of the remaining gap each frame: speed 5 at deltaTime 0.02 gives
        // 0.1, closing 10%. Lerp clamps factors above 1, snapping instantly.
        this.transform.position = Vector3.Lerp(this.transform.position, this.resetPos, this.traMoveSpeed * Time.deltaTime);
        this.transform.localRotation = Quaternion.Lerp(this.transform.localRotation, Quaternion.identity, this.traMoveSpeed * Time.deltaTime);
        // Only position ends the easing, so rotation may still be slightly off.
        if ((this.transform.position - this.resetPos).magnitude < 0.0001f)
        {
            this.isSelectLookMove = false;
        }
    }
}
