/*
 * While another collider stays in this trigger, nudges the parent's local X angle by 0.5 degrees
 * per call and sets its Y and Z angles. Which way it turns depends on which direction object on
 * phy_gao_011.instance is on layer 8, and on the names of this object and the other collider.
 */
using DG.Tweening;
using UnityEngine;

public class phy_gao_011_MoveDirCollision : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Runs once per physics step for each overlapping collider, so turns add up: 20 steps change X
    /// by 10 degrees.
    /// </summary>
    public void OnTriggerStay(Collider other)
    {
        // The three layer checks are independent, so several can match in one call, each adding
        // its own X step.
        if (phy_gao_011.instance.RightMoveDir.gameObject.layer == 8)
        {
            if (this.gameObject.name == "EnterRight")
            {
                transform.parent.localEulerAngles = new Vector3(transform.parent.localEulerAngles.x - 0.5f, -90, 90);
            }
            if (other.gameObject.name == "RightEnter")
            {
                transform.parent.localEulerAngles = new Vector3(transform.parent.localEulerAngles.x - 0.5f, 90, -90);
            }
        }
        if (phy_gao_011.instance.TopMoveDir.gameObject.layer == 8)
        {
            if (other.gameObject.name == "RightEnterTop")
            {
                transform.parent.localEulerAngles = new Vector3(transform.parent.localEulerAngles.x - 0.5f, 270, 90);
            }
            if (other.gameObject.name == "EnterTop")
            {
                transform.parent.localEulerAngles = new Vector3(transform.parent.localEulerAngles.x - 0.5f, 90, 270);
            }
        }
        // This block turns X upward; every other block turns it downward.
        if (phy_gao_011.instance.LeftMoveDir.gameObject.layer == 8)
        {
            if (this.gameObject.name == "EnterRightTop")
            {
                transform.parent.localEulerAngles = new Vector3(transform.parent.localEulerAngles.x + 0.5f, 270, 90);
            }
            if (other.gameObject.name == "EnterRightTop")
            {
                transform.parent.localEulerAngles = new Vector3(transform.parent.localEulerAngles.x + 0.5f, 90, 270);
            }
            if (this.gameObject.name == "EnterTop")
            {
                if (other.gameObject.name == "EnterTop")
                {
                    transform.parent.localEulerAngles = new Vector3(transform.parent.localEulerAngles.x - 0.5f, 90, 270);
                }
            }
        }
    }
}
