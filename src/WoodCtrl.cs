/*
 * Moves a block downward by setting its Rigidbody velocity directly while the shared start flag is
 * on. Each frame takes the previous frame's speed and subtracts a gravity term scaled by a
 * slider-based drag factor. Fixed heights bound the motion, and collisions either snap the block
 * to a rest height or stop it on the cloth.
 */
using UnityEngine;

public class WoodCtrl : MonoBehaviour {
    public static WoodCtrl instance;
    Rigidbody woodRigid;
    public float woodSpeed;
    /// <summary>
    /// Vertical speed carried from one frame to the next.
    /// </summary>
    public float v0;
    public float g;

    public float airForceNum;
    public float dragIndex;

    public float posX;
    public float posZ;
    /// <summary>
    /// Static, so every WoodCtrl shares this one landed flag.
    /// </summary>
    public static bool isOnGround = false;
    // Use this for initialization
    void Start() {
        woodRigid = GetComponent<Rigidbody>();
        v0 = 0f;
        instance = this;
        // These overwrite any inspector values, so g is always 9.8 and the base drag is 0.9 after
        // Start.
        g = 9.8f;
        airForceNum = 0.9f;
    }

    // Update is called once per frame
    void Update()
    {
        // At or above 0.665 local height, Update changes nothing.
        if (transform.localPosition.y >= 0.665f)
        {
        }
        else if (transform.localPosition.y <= -0.57f)
        {
            // Below -0.57 the block is raised to -0.565, marked landed and stripped of all motion.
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
                // Speed drops by g times dragIndex times the frame time; with v0 0, dragIndex 0.9
                // and deltaTime 0.02, the result is -0.1764.
                woodSpeed = v0 - g * dragIndex * Time.deltaTime;
                woodRigid.velocity = new Vector3(0f, woodSpeed, 0f);
                // Reading back the velocity just set lets v0 carry the accumulated speed into the
                // next frame.
                v0 = woodRigid.velocity.y;
            }

            if (!StartStopButton.instance.isStart)
            {
                // While paused the block is held still and the drag factor is left as it is.
                woodRigid.velocity = Vector3.zero;
                return;
            }

            if (!isOnGround)
            {
                if (StartStopButton.instance.isStart)
                {
                    if (!InversionButton.instance.isInversion)
                    {
                        // Slider 0 gives a dragIndex of 1, slider 1 gives 0.9 and slider 0.5 gives
                        // 0.95. It is computed after the velocity step, so the new value applies
                        // from the next frame.
                        dragIndex = airForceNum + (1 - phy_gao_004.instance.airCoeSlider1.value) * (1 - airForceNum);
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
            // Snaps only when collisions are allowed and inversion is off: above zero the block
            // goes to 0.6575249, below zero to -0.565, and exactly zero is left alone.
            if(InversionButton.canCollision)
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
            // Turns off the first Collider found on the block and marks it landed.
            transform.GetComponent<Collider>().enabled = false;
            isOnGround = true;
            woodRigid.angularVelocity = Vector3.zero;
        }

    }
}
