/*
 * Moves and flips a glass body, driven by the phy_gao_014 controller's isStart, isInversion and
 * glassState flags. Depending on Lab3D.mouseState, Update keeps it at a z of 0 or less and at
 * least 0.348 high. FixedUpdate first runs any timed inversion. It then sets velocity by
 * glassState: zero, a constant push right, or a steady rightward acceleration. It halts the glass
 * past a fixed distance from CoordinateSystem, and resets the block's motion when an inversion
 * ends.
 */
using UnityEngine;

public partial class phy_gao_014_Glass : MonoBehaviour
{
    public static phy_gao_014_Glass instance;
    public float inversionTime;
    public float moveTime;
    public Rigidbody rigid;
    public BoxCollider boxCollider;
    public Transform jiantouF;
    public Vector3 oldPos;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        rigid = GetComponent<Rigidbody>();
        oldPos = Vector3.zero;
        moveTime = 0;
        inversionTime = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (Lab3D.mouseState == 0)
        {
            if (transform.position.z != 0)
            {
                // When z is reset, the orientation is also reset, to upside down or upright
                // according to isShiGuanUp.
                if (phy_gao_014.instance.isShiGuanUp)
                {
                    transform.localEulerAngles = new Vector3(180, 0, 0);
                }
                else
                {
                    transform.localEulerAngles = Vector3.zero;
                }
                transform.position = new Vector3(transform.position.x, transform.position.y, 0);
            }
            if (transform.position.y < 0.348f)
            {
                transform.position = new Vector3(transform.position.x, 0.348f, transform.position.z);
            }
        }
        else if (Lab3D.mouseState == 1)
        {
            if (transform.gameObject.layer == 8)
            {
                if (transform.position.z > 0) transform.position = new Vector3(transform.position.x, transform.position.y, 0);
                if (transform.position.y < 0.348f)
                {
                    transform.position = new Vector3(transform.position.x, 0.348f, transform.position.z);
                }
            }
        }
    }

    void FixedUpdate()
    {
        if (phy_gao_014.instance.isInversion)
        {
            // Turns 180 degrees per second of unscaled time, so by the time inversionTime reaches
            // 1 about half a turn has been made.
            transform.rotation *= Quaternion.Euler(new Vector3(180 * Time.unscaledDeltaTime, 0f, 0));
            inversionTime += Time.unscaledDeltaTime;
            phy_gao_014_Block.instance.jiantouV.gameObject.SetActive(false);
            if (inversionTime - 1 >= 0)
            {
                inversionTime = 0;
                // The angle is snapped to exactly 0 or 180 so step error cannot leave it tilted;
                // upright is chosen only when near 0 and isShiGuanUp is false.
                if (transform.localEulerAngles.x < 10 && !phy_gao_014.instance.isShiGuanUp)
                {
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                else
                {
                    transform.rotation = Quaternion.Euler(180, 0, 0);
                }
                phy_gao_014.instance.isInversion = false;
                phy_gao_014.instance.canDeleteVirtual = true;
                moveTime = 0;
                phy_gao_014_Block.instance.moveTime = 0;
                phy_gao_014_Block.instance.rigid.velocity = Vector3.zero;
                rigid.velocity = Vector3.zero;
            }
        }

        if (phy_gao_014.instance.isStart)
        {
            if (phy_gao_014.instance.isInversion)
            {
                // No velocity is applied while an inversion is running.
                return;
            }
            // The glass is held still when glassState is 0, or while it is on layer 8 with
            // Lab3D.mouseState 1.
            if (phy_gao_014.instance.glassState == 0 || (gameObject.layer == 8 && Lab3D.mouseState == 1))
            {
                jiantouF.gameObject.SetActive(false);
                rigid.velocity = Vector3.zero;
            }
            else if (phy_gao_014.instance.glassState == 1)
            {
                jiantouF.gameObject.SetActive(false);
                rigid.velocity = Vector3.right * 0.1253f;
                if (rigid.velocity.magnitude > 0.001f)
                {
                    boxCollider.enabled = false;
                }
            }
            else if (phy_gao_014.instance.glassState == 2)
            {
                jiantouF.gameObject.SetActive(true);
                // Adds 0.0254478 units/s² rightward; after one second the velocity is about 0.0254
                // units/s.
                rigid.velocity += Vector3.right * 0.0254478f * Time.fixedDeltaTime;
                if (rigid.velocity.magnitude > 0.001f)
                {
                    boxCollider.enabled = false;
                }
            }

            // With CoordinateSystem at x 0, the glass stops and its collider returns once x passes
            // 1.27.
            if (phy_gao_014.instance.glassState != 0 && transform.position.x > phy_gao_014.instance.CoordinateSystem.position.x + 1.27f)
            {
                boxCollider.enabled = true;
                rigid.velocity = Vector3.zero;
            }
        }
        else
        {
            rigid.velocity = Vector3.zero;
            moveTime = 0;
            jiantouF.gameObject.SetActive(false);
        }
    }
}
