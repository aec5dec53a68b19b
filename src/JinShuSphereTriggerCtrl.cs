/*
 * Keeps this trigger object beside a metal sphere while the sphere is dragged with the mouse, and
 * tells phy_gao_018 when the sphere enters the trigger. Releasing the mouse button or the VR
 * trigger moves the sphere from the Data_Ctrl layer back to Default.
 */
using UnityEngine;

public class JinShuSphereTriggerCtrl : MonoBehaviour
{

    public GameObject JinShuQiu;
    void Start()
    {

    }
    void Update()
    {
        if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
        {
            if (JinShuQiu.layer == LayerMask.NameToLayer("Data_Ctrl"))
            {
                JinShuQiu.layer = LayerMask.NameToLayer("Default");
            }
        }

        if (Lab3D.mouseState == 1)//鼠标
        {
            if (JinShuQiu.layer == LayerMask.NameToLayer("Data_Ctrl"))
            {
                // This is an exact float comparison, so the trigger only follows a sphere lying on
                // the z = 0 plane. A sphere at x = 0.2 puts the trigger at 0.23. At x = 0 neither
                // branch moves it.
                if (JinShuQiu.transform.position.z == 0)
                {
                    if (JinShuQiu.transform.position.x > 0)
                    {

                        transform.position = new Vector3(JinShuQiu.transform.position.x + 0.03f, JinShuQiu.transform.position.y, JinShuQiu.transform.position.z);

                    }
                    if (JinShuQiu.transform.position.x < 0)
                    {
                        transform.position = new Vector3(JinShuQiu.transform.position.x - 0.03f, JinShuQiu.transform.position.y, JinShuQiu.transform.position.z);

                    }
                }
            }
        }

    }
    public void OnTriggerEnter(Collider other)
    {
        // Colliders are matched by name, so any collider named like the sphere counts.
        if (other.name == JinShuQiu.name)
        {
            if (Instance018.instances._phy_gao_018.JinShuSphereRotate)
            {
                Instance018.instances._phy_gao_018.SphereTriggerCtrl();
            }
        }
    }
}
