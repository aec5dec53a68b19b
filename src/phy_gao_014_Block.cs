/*
 * Moves a block upward and keeps its markers in place each physics step. It reads isStart,
 * blockCanMove and glassState from the phy_gao_014 singleton and switches off the
 * phy_gao_014_Glass singleton's collider while moving. The black marker follows the block's x and
 * y and is shown only inside a rectangle measured from CoordinateSystem. OnTriggerEnter snaps the
 * block's parent onto a named trigger.
 */
using UnityEngine;

public class phy_gao_014_Block : MonoBehaviour
{
    public static phy_gao_014_Block instance;
    public float moveTime;
    public float moveTotalTime;
    public Rigidbody rigid;
    public Transform jiantouV;
    public Transform jiantouF;
    public Transform shiguan;
    public Transform black;

    void Start()
    {
        instance = this;
        moveTotalTime = 0;
        rigid = GetComponent<Rigidbody>();
        moveTime = 0;
    }

    void FixedUpdate()
    {
        black.position = new Vector3(transform.position.x, transform.position.y, black.position.z);
        // The visible rectangle runs from -0.01 to +1.4 in x and -0.01 to +1 in y relative to
        // CoordinateSystem; outside it the marker is hidden.
        if (black.position.x > phy_gao_014.instance.CoordinateSystem.position.x + 1.4f
            || black.position.x < phy_gao_014.instance.CoordinateSystem.position.x - 0.01f
            || black.position.y < phy_gao_014.instance.CoordinateSystem.position.y - 0.01f
            || black.position.y > phy_gao_014.instance.CoordinateSystem.position.y + 1f)
        {
            black.gameObject.SetActive(false);
        }
        else
        {
            black.gameObject.SetActive(true);
        }
        jiantouV.position = transform.position + Vector3.forward * 0.01f;
        jiantouF.position = transform.position;

        if (phy_gao_014.instance.isStart)
        {
            if (phy_gao_014.instance.blockCanMove)
            {
                // For roughly the first second this adds 0.1 units/s² of upward acceleration; with
                // a 0.02 s step it runs about 50 times and reaches roughly 0.1 units/s.
                if (moveTime <= 1)
                {
                    moveTime += Time.fixedDeltaTime;
                    rigid.velocity += Vector3.up * 0.1f * Time.fixedDeltaTime;
                    phy_gao_014_Glass.instance.boxCollider.enabled = false;
                }
                // Velocity is zeroed once the block rises more than 0.474 above shiguan.
                if (transform.position.y > shiguan.position.y + 0.474f)
                {
                    rigid.velocity = Vector3.zero;
                }
                if (rigid.velocity.magnitude > 0.001f)
                {
                    phy_gao_014_Glass.instance.boxCollider.enabled = false;
                }
            }
            else
            {
                rigid.velocity = Vector3.zero;
                moveTime = 0;
            }

            if (phy_gao_014.instance.glassState != 0 || phy_gao_014.instance.blockCanMove)
            {
                // Once both bodies are effectively at rest, StartButtonOnClick is invoked on the
                // controller.
                if (instance.rigid.velocity.magnitude < 0.0001f && phy_gao_014_Glass.instance.rigid.velocity.magnitude < 0.0001f)
                {
                    phy_gao_014.instance.StartButtonOnClick();
                }
            }
        }
        else
        {
            rigid.velocity = Vector3.zero;
            moveTime = 0;
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.name == "方块反")
        {
            if (transform.parent.gameObject.layer == 8)
            {
                if (Lab3D.mouseState == 1)
                {
                    transform.parent.position = other.transform.position;
                    // Moving the parent onto the trigger leaves the block diffh below it, so
                    // raising the parent by diffh brings the block level; a block 0.2 below its
                    // parent ends at the trigger's height.
                    float diffh = transform.parent.position.y - transform.position.y;
                    transform.parent.position = new Vector3(transform.parent.position.x, transform.parent.position.y + diffh, transform.parent.position.z);
                    transform.parent.gameObject.layer = 0;
                    ShowLine.IsResUse = true;
                }
            }
        }
    }
}
