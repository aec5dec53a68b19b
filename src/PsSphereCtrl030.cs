/*
 * Drifts this sphere along the negative right axis of Obj_ShiBoQi and, inside two x windows,
 * deflects it with slider-scaled forces from the shared phy_gao_030 component; once its local x
 * falls below zero it is stopped and passed to CopyObj_LightSpot.
 */
using UnityEngine;

public class PsSphereCtrl030 : MonoBehaviour
{
    private float MoveSpeed = 1f;
    private Rigidbody SelfRigid;
    private phy_gao_030 _phy_gao_030;

    // Use this for initialization
    void Start()
    {
        SelfRigid = GetComponent<Rigidbody>();
        _phy_gao_030 = GameObject.Find("テーブル").GetComponent<phy_gao_030>();
    }

    void FixedUpdate()
    {
        transform.Translate(-_phy_gao_030.Obj_ShiBoQi.transform.right
            * Time.deltaTime * MoveSpeed);

        // Vertical deflection applies only between world x -0.1764 and -0.0200; a slider value of
        // 0.5 adds a force of 0.5 * 2.2 = 1.1 along -up.
        if (transform.position.x > -0.1764f && transform.position.x < -0.0200f)
        {
            if (_phy_gao_030.SliderUpOrDown.value != 0 && _phy_gao_030.Bool_IsUpOrDown)
            {
                SelfRigid.AddForce(-_phy_gao_030.Obj_ShiBoQi.transform.up * _phy_gao_030.SliderUpOrDown.value * 2.2f);
            }
        }

        if (transform.position.x > 0.0164f && transform.position.x < 0.1739f)
        {
            if (_phy_gao_030.SliderLeftOrRight.value != 0 && _phy_gao_030.Bool_IsLeftOrRight)
            {
                SelfRigid.AddForce(-_phy_gao_030.Obj_ShiBoQi.transform.forward * _phy_gao_030.SliderLeftOrRight.value * 2.2f);
            }
        }

        // CopyObj_LightSpot is called on every physics step for which local x is still negative.
        if (transform.localPosition.x < 0)
        {
            SelfRigid.velocity = Vector3.zero;
            _phy_gao_030.CopyObj_LightSpot(transform);
        }
    }
}
