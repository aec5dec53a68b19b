/*
 * Keeps this trigger at the linked object's position each frame and forwards its trigger enter and
 * exit events to it.
 */
using UnityEngine;

public class phy_gao_029_JingDianQiTrigger : MonoBehaviour
{
    public phy_gao_029_JingDianQi jingDianQi;
    // Update is called once per frame
    void Update()
    {
        transform.position = jingDianQi.transform.position;
    }

    private void OnTriggerEnter(Collider other)
    {
        jingDianQi.TriggerEnter(other); 
    }

    private void OnTriggerExit(Collider other)
    {
        jingDianQi.TriggerExit(other);
    }
}
