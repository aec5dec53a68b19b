/*
 * Raises a flag while one of two exactly named colliders is inside this trigger, and lowers it
 * when that collider exits. Other objects are ignored, and repeated enters are not counted.
 */
using UnityEngine;
using DG.Tweening;

public class phy_gao_063_GaiBoPian : MonoBehaviour
{
    public Transform go_NieZi;
    public Transform go_ZaiBoPian;
    public Transform tr_ZaiBoPianUp;

    public bool isEnter_NieZi;
    public bool isEnter_ZaiBoPian;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "迷宫/nieZi")
        {
            isEnter_NieZi = true;
        }
        else if (other.gameObject.name == "迷宫/zaiBoPianUp")
        {
            isEnter_ZaiBoPian = true;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "迷宫/nieZi")
        {
            isEnter_NieZi = false;
        }
        else if (other.gameObject.name == "迷宫/zaiBoPianUp")
        {
            isEnter_ZaiBoPian = false;
        }
    }
}
