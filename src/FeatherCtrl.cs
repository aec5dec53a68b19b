/*
 * Drives a falling feather: each frame it pins the body to a fixed x and a narrow z band, and
 * while the start flag is set and the feather is airborne it replaces the rigidbody's vertical
 * speed with a damped value tied to a slider, plus a small random sideways drift. When the feather
 * passes either marker n1Top or n1Bottom by more than 0.02, or hits an accepted object, it is
 * stopped, given a fixed rotation and flagged as grounded. This class only ever sets the static
 * isOnGround to true. Update does nothing while inversion is active.
 */
using UnityEngine;

public class FeatherCtrl : MonoBehaviour
{
    public static FeatherCtrl instance;
    public float featherSpeed, v0, g, airForceNum;
    public float dragIndex;

    private Rigidbody featherRigid;
    public float speedX;
    public static bool isOnGround;
    public Transform n1Top, n1Bottom;
    public float posX;
    public float posZ;

    // Start is called before the first frame update
    void Start()
    {
        v0 = 0;
        // lossyScale is the world scale, yet Update writes it back as localScale, so the two match
        // only while every parent has unit scale.
        scale = transform.lossyScale;
        instance = this;
        isOnGround = true;
        g = 9.8f;
        featherRigid = transform.GetComponent<Rigidbody>();
        airForceNum = 0.2f;

    }

    // Update is called once per frame
    Vector3 scale;
    void Update()
    {
        if (InversionButton.instance.isInversion)
        {
            return;
        }

        base.transform.localScale = scale;
        // Fixing x at -0.29 and clamping z to ±0.013 keeps the feather on one vertical line
        // whatever the physics does.
        posZ = Mathf.Clamp(base.transform.position.z, -0.013f, 0.013f);
        base.transform.position = new Vector3(-0.29f, base.transform.position.y, posZ);

        if (StartStopButton.instance.isStart)
        {
            if (!isOnGround)
            {
                featherRigid.angularVelocity = new Vector3(2, 0, 0);
                // Blends airForceNum toward 1 as the slider drops: with airForceNum 0.2, slider 0
                // gives 1.0, slider 0.5 gives 0.2 + 0.5 * 0.8 = 0.6 and slider 1 gives 0.2.
                dragIndex = airForceNum + (1f - phy_gao_004.instance.airCoeSlider1.value) * (1f - airForceNum);
                v0 = featherRigid.velocity.y;
                // One step of scaled gravity taken from the rigidbody's current vertical speed, so
                // the fall builds frame by frame.
                featherSpeed = v0 - g * dragIndex * Time.deltaTime;

                // Each band clamps to [bound, 0] and then multiplies by 0.9, so the feather never
                // rises and has a top fall speed: slider 0.95 gives bound -0.415 and at most
                // 0.3735 downward, 0.8 gives -0.58, 0.6 gives -0.92 and 0.4 gives -2.48. At 0.3 or
                // below no clamp or damping applies.
                if (phy_gao_004.instance.airCoeSlider1.value > 0.9f)
                {
                    featherSpeed = Mathf.Clamp(featherSpeed, phy_gao_004.instance.airCoeSlider1.value * 0.3f - 0.7f, 0) * 0.9f;
                }
                else if (phy_gao_004.instance.airCoeSlider1.value > 0.75f)
                {
                    featherSpeed = Mathf.Clamp(featherSpeed, phy_gao_004.instance.airCoeSlider1.value * 0.9f - 1.3f, 0) * 0.9f;
                }
                else if (phy_gao_004.instance.airCoeSlider1.value > 0.5f)
                {
                    featherSpeed = Mathf.Clamp(featherSpeed, phy_gao_004.instance.airCoeSlider1.value * 1.8f - 2f, 0) * 0.9f;
                }
                else if (phy_gao_004.instance.airCoeSlider1.value > 0.3f)
                {
                    featherSpeed = Mathf.Clamp(featherSpeed, phy_gao_004.instance.airCoeSlider1.value * 3.8f - 4f, 0) * 0.9f;
                }

                // A random walk: the drift builds up over frames until a landing resets it to
                // zero.
                speedX += UnityEngine.Random.Range(-0.1f, 0.1f) * Time.deltaTime;
                featherRigid.velocity = new Vector3(speedX, featherSpeed, 0);
            }
            else
            {
                Vector3 vecVelocity = featherRigid.velocity;
                if (vecVelocity.magnitude != 0)
                {
                    featherRigid.velocity = Vector3.zero;
                    featherRigid.angularVelocity = Vector3.zero;
                    speedX = 0;
                }
            }
        }
        else
        {
            // Returning here skips the marker checks below, so the feather is not snapped while
            // stopped.
            featherRigid.velocity = Vector3.zero;
            featherRigid.angularVelocity = Vector3.zero;
            speedX = 0;
            return;
        }

        // The markers may lie in either order; each branch snaps the feather to whichever marker
        // it passed by more than 0.02, keeping it within that band.
        if (n1Top.position.y > n1Bottom.position.y)
        {
            if (base.transform.position.y < n1Bottom.position.y - 0.02f)
            {
                featherRigid.velocity = Vector3.zero;
                featherRigid.angularVelocity = Vector3.zero;
                //  限制角度
                base.transform.rotation = Quaternion.Euler(-90, 0, 90);
                base.transform.position = new Vector3(base.transform.position.x, n1Bottom.position.y, base.transform.position.z);
                isOnGround = true;
                speedX = 0;
                featherRigid.useGravity = true;
            }
            if (base.transform.position.y > n1Top.position.y + 0.02f)
            {
                featherRigid.velocity = Vector3.zero;
                featherRigid.angularVelocity = Vector3.zero;
                base.transform.rotation = Quaternion.Euler(-90, 0, 90);
                base.transform.position = new Vector3(base.transform.position.x, n1Top.position.y, base.transform.position.z);
                isOnGround = true;
                speedX = 0;
                featherRigid.useGravity = true;
            }
        }
        else
        {
            if (base.transform.position.y > n1Bottom.position.y + 0.02f)
            {
                featherRigid.velocity = Vector3.zero;
                featherRigid.angularVelocity = Vector3.zero;
                base.transform.rotation = Quaternion.Euler(-90, 0, 90);
                base.transform.position = new Vector3(base.transform.position.x, n1Bottom.position.y, base.transform.position.z);
                isOnGround = true;
                speedX = 0;
                featherRigid.useGravity = true;
            }
            if (base.transform.position.y < n1Top.position.y - 0.02f)
            {
                featherRigid.velocity = Vector3.zero;
                featherRigid.angularVelocity = Vector3.zero;
                base.transform.rotation = Quaternion.Euler(-90, 0, 90);
                base.transform.position = new Vector3(base.transform.position.x, n1Top.position.y, base.transform.position.z);
                isOnGround = true;
                speedX = 0;
                featherRigid.useGravity = true;
            }
        }
    }

    /// <summary>
    /// Base and Web always count as targets; Glass, Wood and Iron count only while their own static
    /// isOnGround is true. A hit stops the feather only if canFeatherCollision is set and inversion
    /// is off, and, unlike the marker snap, leaves its position unchanged.
    /// </summary>
    public void OnCollisionEnter(Collision collision)
    {
        bool hitTarget = collision.gameObject.name == "Base" || collision.gameObject.name == "Web";

        if (collision.gameObject.name == "Glass" && GlassCtrl.isOnGround)
        {
            hitTarget = true;
        }
        if (collision.gameObject.name == "Wood" && WoodCtrl.isOnGround)
        {
            hitTarget = true;
        }
        if (collision.gameObject.name == "Iron" && IronCtrl.isOnGround)
        {
            hitTarget = true;
        }

        if (!hitTarget)
        {
            return;
        }

        if (InversionButton.canFeatherCollision && !InversionButton.instance.isInversion)
        {
            featherRigid.velocity = Vector3.zero;
            featherRigid.angularVelocity = Vector3.zero;
            isOnGround = true;
            speedX = 0;    //下落过程中碰撞到靶面，横轴速度变为0
            base.transform.rotation = Quaternion.Euler(-90, 0, 90);
            transform.GetComponent<Rigidbody>().useGravity = true;
        }
    }
}
