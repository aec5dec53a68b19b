/*
 * Stops this body when the object named "Ball" hits it during average-velocity mode, then runs the
 * average-velocity button handler; while the curve recorder's state is 1, it also calls the
 * data-start handler 0.3 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class phy_gao_010_TanHuang : MonoBehaviour
{

    public Rigidbody rigid;

    // Use this for initialization
    void Start()
    {
        // Replaces any Inspector-assigned value with this object's own Rigidbody.
        rigid = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    private void Update()
    {

    }

    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name != "Ball")
        {
            return;
        }

        if (!phy_gao_010_Car.instance.isAverageVelocity)
        {
            return;
        }

        rigid.velocity = Vector3.zero;

        phy_gao_010.instance.AverageVelocityButton();

        if (phy_gao_010_DataSetting.instance.panelSetting.labObjCurve.iRecordState == 1)
        {
            StartCoroutine(ReFresh());
        }
    }

    IEnumerator ReFresh()
    {
        // The coroutine delays the call without blocking the collision callback.
        yield return new WaitForSeconds(0.3f);

        phy_gao_010.instance.DataStartOnClick();
    }

}
