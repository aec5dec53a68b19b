/*
 * Returns the object to a pool when its animation ends, unless it loops, by deactivating it and
 * reparenting it under a shared parent.
 */
using UnityEngine;

public class phy_gao_085_Circle : MonoBehaviour
{
    public bool doesLoop;
    /// <summary>
    /// Static, so every instance shares one pool parent; if it is left null, returned objects move
    /// to the scene root.
    /// </summary>
    public static Transform tr_Parent;

    public void AnimationEnd()
    {
        if (!doesLoop)
        {
            BackToPool();
        }
    }
    public void BackToPool()
    {
        this.gameObject.SetActive(false);
        this.transform.SetParent(tr_Parent);
    }

}
