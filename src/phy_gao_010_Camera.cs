/*
 * Each frame, shows the fangda object while phy_gao_010_Car.instance has a force above 0.01 or
 * isAverageVelocity set, and hides it otherwise; Start stores this component as the static
 * instance.
 */
using UnityEngine;

public class phy_gao_010_Camera : MonoBehaviour
{
    public static phy_gao_010_Camera instance;
    public Transform tanhuang;
    public Transform fangda;
    public Transform dir;

    public Camera camera;
    void Start()
    {
        instance = this;
        camera = GetComponent<Camera>();
     }

    // Update is called once per frame
    void Update()
    {
        // A force of 0.01 or less falls through to the isAverageVelocity check.
        if (phy_gao_010_Car.instance.force > 0.01f)
        {
            fangda.gameObject.SetActive(true);
            return;
        }

        if (phy_gao_010_Car.instance.isAverageVelocity)
        {
            fangda.gameObject.SetActive(true);
            return;
        }

        fangda.gameObject.SetActive(false);

    }
}
