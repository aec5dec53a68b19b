/*
 * Runs the same hand-driven fall as the first block for a second block, with its own shared landed
 * flag. It uses a lower floor threshold of -0.567 and reads a second slider doubled, so the drag
 * factor responds twice as fast. On the cloth it disables the BoxCollider in particular.
 */
using UnityEngine;

public class WoodCtrl2 : MonoBehaviour
{
    public static WoodCtrl2 instance;
    Rigidbody woodRigid;
    public float woodSpeed;
    public float v0;
    public float g;

    public float airForceNum;
    public float dragIndex;

    public float posX;
    public float posZ;
    /// <summary>
    /// This static is separate from WoodCtrl's flag and is shared by every WoodCtrl2.
    /// </summary>
    public static bool isOnGround = false;
    // Use this for initialization
    void Start()
    {
        woodRigid = GetComponent<Rigidbody>();
        v0 = 0f;
        instance = this;
        g = 9.8f;
        // These overwrite any inspector values, so g is 9.8 and the base drag is 0.9.
        airForceNum = 0.9f;
    }

    // Update is called once per frame
    void Update()
    {
        // Above 0.665 local height nothing is changed.
        if (transform.localPosition.y >= 0.665f)
        {
        }
        else if (transform.localPosition.y <= -0.567f)
        {
            // At or below -0.567 the block is set to -0.565, marked landed and all motion is
            // cleared.
            transform.localPosition = new Vector3(transform.localPosition.x, -0.565f, transform.localPosition.z);
            isOnGround = true;
            woodRigid.angularVelocity = Vector3.zero;

            woodRigid.velocity = Vector3.zero;
            woodRigid.angularVelocity = Vector3.zero;
        }
        else
        {
            
            if (StartStopButton.instance.isStart)
            {
                posX = Mathf.Clamp(transform.localPosition.x, -0.05f, 0.05f);
                posZ = Mathf.Clamp(transform.localPosition.z, -0.05f, 0.05f);
                isOnGround = false;
                // Each frame subtracts g times dragIndex times deltaTime from the carried speed;
                // with dragIndex 1 and deltaTime 0.02 the speed drops by 0.196.
                woodSpeed = v0 - g * dragIndex * Time.deltaTime;
                woodRigid.velocity = new Vector3(0f, woodSpeed, 0f);
                
                // Carries the speed just applied into the next frame.
                v0 = woodRigid.velocity.y;
            }

            if (!StartStopButton.instance.isStart)
            {
                // Paused blocks are held still and skip the drag update.
                woodRigid.velocity = Vector3.zero;
                return;
            }

            if (!isOnGround)
            {
                if (StartStopButton.instance.isStart)
                {
                    if (!InversionButton.instance.isInversion)
                    {
                        // Because the slider is doubled, 0 gives a dragIndex of 1, 0.25 gives 0.95
                        // and 0.5 gives 0.9. The value is used by the next frame's step.
                        dragIndex = airForceNum + (1 - phy_gao_004.instance.airCoeSlider2.value*2) * (1 - airForceNum);
                    }
                }
                
                isOnGround = false;
            }
        }
    }

    public void OnCollisionEnter(Collision collision)
    {

        if (collision.gameObject.name == "Cube_gao_001")
        {
            // Only allowed collisions with inversion off snap the block: to 0.6575249 above zero
            // or -0.565 below zero.
            if (InversionButton.canCollision)
                if (!InversionButton.instance.isInversion)
                {
                    if (transform.localPosition.y > 0f)
                        transform.localPosition = new Vector3(transform.localPosition.x, 0.6575249f, transform.localPosition.z);
                    else if (transform.localPosition.y < 0f)
                        transform.localPosition = new Vector3(transform.localPosition.x, -0.565f, transform.localPosition.z);
                }
        }
        else if (collision.gameObject.name == "cloth")
        {
            // Disabling the BoxCollider means later hits with the cloth are no longer registered.
            transform.GetComponent<BoxCollider>().enabled = false;
            isOnGround = true;
            woodRigid.angularVelocity = Vector3.zero;
        }

    }
}
