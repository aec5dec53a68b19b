/*
 * Each frame sets the y of tc.min from the object's x and calls tc.Refresh when it changes.
 * Gravity is suspended while the mouse drags this object. A hit on the object named ChongjiQi
 * updates the shared phy_gao_067 counters and turns its rotation.
 */
using UnityEngine;

public partial class phy_gao_067_Dot : MonoBehaviour
{
    public TCControler tc;
    Rigidbody rigid;
    Vector3 resetPos;
    void Start()
    {
        resetPos = transform.position;
        rigid = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.x < 0.2f)
        {
            if (tc.min.y != 0.6f)
            {
                tc.min = new Vector3(tc.min.x, 0.4f, tc.min.z);
                tc.Refresh();
            }
        }
        else if (tc.min.y != 0.009f)
        {
            tc.min = new Vector3(tc.min.x, 0.009f, tc.min.z);
            tc.Refresh();
        }
        if (Lab3D.mouseState == 1 && gameObject.layer == 8)
        {
            // Gravity stays off during the drag so the body stays where it is held; left of x
            // 0.125 it is lifted to at least y 0.4.
            rigid.useGravity = false;
            if (transform.position.y < 0.4f && transform.position.x < 0.125f)
            {
                transform.position = new Vector3(transform.position.x, 0.4f, transform.position.z);
            }
        }
        else if (!rigid.useGravity)
        {
            rigid.useGravity = true;
        }
    }

    public void Reset()
    {
        transform.position = resetPos;
    }
    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "ChongjiQi" && transform.position.x < 0.125f)
        {
            phy_gao_067.instance.onChongJiCount++;
            phy_gao_067.instance.onTaiChengCount = 1;
            // The y angle is 4.5 × (onTaiChengCount × dotWeight + chongJiLi × onChongJiCount) /
            // perAngel, e.g. weight 2, force 3, one hit, perAngel 1 gives 22.5 degrees.
            phy_gao_067.instance.rotation.localEulerAngles = new Vector3(0, 4.5f * (phy_gao_067.instance.onTaiChengCount * phy_gao_067.instance.dotWeight + phy_gao_067.instance.chongJiLi * phy_gao_067.instance.onChongJiCount) / phy_gao_067.instance.perAngel, 0);
        }
    }
}
