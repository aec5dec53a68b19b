/*
 * At start, turns on the right and bottom lights and sets left and top intensity to 0.5 and 0.75;
 * the back light is left unchanged.
 */
using UnityEngine;
public class _Light_S : MonoBehaviour
{
    public Light lightLeft;
    public Light lightRight;
    public Light lightTop;
    public Light lightBottom;
    public Light lightBack;
    // Use this for initialization
    void Start()
    {
        lightRight.gameObject.SetActive(true);
        lightBottom.gameObject.SetActive(true);
        lightLeft.intensity = 0.5f;
        lightTop.intensity = 0.75f;
    }

}
