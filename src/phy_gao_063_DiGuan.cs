/*
 * Tracks, as two flags, whether one of two exactly named colliders is inside this trigger. For the
 * second name, it also shows that collider's first child while inside and hides it on exit.
 */
using UnityEngine;
using DG.Tweening;

public class phy_gao_063_DiGuan : MonoBehaviour
{
    public bool isEnter_ShiJiPingUp;
    public bool isEnter_ZaiBoPianUp;

    void OnTriggerEnter(Collider other)
    {
        // These are plain bools, not counters, so two overlapping objects with the same name clear
        // the flag when the first one leaves.
        if (other.gameObject.name == "迷宫/shiJiPingUp")
        {
            isEnter_ShiJiPingUp = true;
        }
        else if (other.gameObject.name == "迷宫/zaiBoPianUp")
        {
            isEnter_ZaiBoPianUp = true;
            other.transform.GetChild(0).gameObject.SetActive(true);
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "迷宫/zaiBoPianUp")
        {
            isEnter_ZaiBoPianUp = false;
            other.transform.GetChild(0).gameObject.SetActive(false);
        }
        else if (other.gameObject.name == "迷宫/shiJiPingUp")
        {
            isEnter_ShiJiPingUp = false;
        }
    }
}
