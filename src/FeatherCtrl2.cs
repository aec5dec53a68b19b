/*
 * Moves a body up or down a tube bounded by the markers n2Top and n2Bottom, overwriting its
 * Rigidbody velocity every frame with a damped vertical speed and a small random sideways drift.
 * The damping is derived from airCoeSlider2 on phy_gao_004.instance. Update does nothing while
 * InversionButton reports inversion, and freezes the body while StartStopButton is not started.
 * Passing either marker by more than 0.02, or hitting one of the named colliders, snaps it to rest
 * and sets the static isOnGround, which this class only ever sets to true.
 */
using DG.Tweening;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class FeatherCtrl2 : MonoBehaviour
{
    /// <summary>
    /// Points at whichever FeatherCtrl2 ran Start last.
    /// </summary>
    public static FeatherCtrl2 instance;

    public float featherSpeed;

    public float v0;

    public float g;

    /// <summary>
    /// Base drag term; Start sets it to 0.2, replacing any Inspector value.
    /// </summary>
    public float airForceNum;

    /// <summary>
    /// Factor on g recomputed each airborne frame from the slider; larger means faster acceleration
    /// downward.
    /// </summary>
    public float dragIndex;

    /// <summary>
    /// Sideways speed built up by random steps while airborne; reset to 0 on landing, on stop and
    /// on settling.
    /// </summary>
    public float speedX;

    public float posX;

    public float posZ;

    private Rigidbody featherRigid;
    /// <summary>
    /// World scale captured at Start and written back as local scale every frame, so the object's
    /// size cannot drift.
    /// </summary>
    Vector3 scale;

    public static bool isOnGround;

    public Transform n2Top;

    public Transform n2Bottom;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        featherRigid = transform.GetComponent<Rigidbody>();
        v0 = 0f;
        g = 9.8f;
        airForceNum = 0.2f;
        scale = transform.lossyScale;
        isOnGround = true;
        instance = this;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        // During inversion the whole update is skipped, including the position pinning below.
        if (InversionButton.instance.isInversion)
        {
            return;
        }
        base.transform.localScale = scale;
        // World x is pinned to 0.31 and z is kept within ±0.013, so the body only travels
        // vertically plus the small z range.
        posZ = Mathf.Clamp(transform.position.z, -0.013f, 0.013f);
        transform.position = new Vector3(0.31f, transform.position.y, posZ);
        if (StartStopButton.instance.isStart)
        {
            if (!isOnGround)
            {
                // Constant spin about x while falling.
                featherRigid.angularVelocity = new Vector3(2f, 0f, 0f);
                // Slider 0.25 gives 0.2 + (1 - 0.5) * 0.8 = 0.6; slider 0 gives 1.0; slider 0.5
                // gives 0.2. Above 0.5 the second formula drops from about 0.18 to 0.16 at slider
                // 1.
                if (phy_gao_004.instance.airCoeSlider2.value <= 0.5f)
                {
                    dragIndex = airForceNum + (1f - phy_gao_004.instance.airCoeSlider2.value * 2f) * (1f - airForceNum);
                }
                else
                {
                    dragIndex = airForceNum - phy_gao_004.instance.airCoeSlider2.value * 0.04f;
                }
                // Reads back the current vertical speed, which includes any gravity the engine
                // applied, and subtracts g * dragIndex * deltaTime. With v0 = -0.5, dragIndex 0.6
                // and deltaTime 0.02: -0.5 - 0.1176 = -0.6176.
                v0 = featherRigid.velocity.y;
                featherSpeed = v0 - g * dragIndex * Time.deltaTime;
                // Each band clamps the speed into [lower bound, 0] and scales it by 0.9, so upward
                // motion becomes 0. Slider 0.5 gives a bound of -0.55, so at most -0.495. At or
                // below 0.15 no clamp or scaling applies.
                if (phy_gao_004.instance.airCoeSlider2.value > 0.45f)
                {
                    featherSpeed = Mathf.Clamp(featherSpeed, phy_gao_004.instance.airCoeSlider2.value * 0.3f - 0.7f, 0f) * 0.9f;
                }
                else if (phy_gao_004.instance.airCoeSlider2.value > 0.375f)
                {
                    featherSpeed = Mathf.Clamp(featherSpeed, phy_gao_004.instance.airCoeSlider2.value * 0.9f - 1.3f, 0f) * 0.9f;
                }
                else if (phy_gao_004.instance.airCoeSlider2.value > 0.25f)
                {
                    featherSpeed = Mathf.Clamp(featherSpeed, phy_gao_004.instance.airCoeSlider2.value * 1.8f - 2f, 0f) * 0.9f;
                }
                else if (phy_gao_004.instance.airCoeSlider2.value > 0.15f)
                {
                    featherSpeed = Mathf.Clamp(featherSpeed, phy_gao_004.instance.airCoeSlider2.value * 3.8f - 4f, 0f) * 0.9f;
                }
                // Random walk of at most ±0.1 per second.
                speedX += Random.Range(-0.1f, 0.1f) * Time.deltaTime;
                // Z velocity is forced to 0; the next frame reads this y back as v0.
                featherRigid.velocity = new Vector3(speedX, featherSpeed, 0f);
            }
            else
            {
                // Resting body: only writes velocities when something is still moving it.
                Vector3 currentVelocity = featherRigid.velocity;
                if (currentVelocity.magnitude != 0f)
                {
                    featherRigid.velocity = Vector3.zero;
                    featherRigid.angularVelocity = Vector3.zero;
                    speedX = 0f;
                }
            }

            // Whichever marker is higher defines the upper limit, so both orientations of the tube
            // are handled.
            if (n2Top.position.y > n2Bottom.position.y)
            {
                // Below the lower marker by more than 0.02: snap onto it, reset rotation, and mark
                // as landed.
                if (transform.position.y < n2Bottom.position.y - 0.02f)
                {
                    featherRigid.velocity = Vector3.zero;
                    featherRigid.angularVelocity = Vector3.zero;
                    transform.rotation = Quaternion.Euler(-90f, 0f, 90f);
                    transform.position = new Vector3(transform.position.x, n2Bottom.position.y, transform.position.z);
                    isOnGround = true;
                    speedX = 0f;
                    // Gravity is switched on at every landing.
                    featherRigid.useGravity = true;
                }
                if (transform.position.y > n2Top.position.y + 0.02f)
                {
                    featherRigid.velocity = Vector3.zero;
                    featherRigid.angularVelocity = Vector3.zero;
                    transform.rotation = Quaternion.Euler(-90f, 0f, 90f);
                    transform.position = new Vector3(transform.position.x, n2Top.position.y, transform.position.z);
                    isOnGround = true;
                    speedX = 0f;
                    featherRigid.useGravity = true;
                }
            }
            else
            {
                // Here n2Bottom is the higher marker, so the bounds are mirrored.
                if (transform.position.y > n2Bottom.position.y + 0.02f)
                {
                    featherRigid.velocity = Vector3.zero;
                    featherRigid.angularVelocity = Vector3.zero;
                    transform.rotation = Quaternion.Euler(-90f, 0f, 90f);
                    transform.position = new Vector3(transform.position.x, n2Bottom.position.y, transform.position.z);
                    isOnGround = true;
                    speedX = 0f;
                    featherRigid.useGravity = true;
                }
                if (transform.position.y < n2Top.position.y - 0.02f)
                {
                    featherRigid.velocity = Vector3.zero;
                    featherRigid.angularVelocity = Vector3.zero;
                    transform.rotation = Quaternion.Euler(-90f, 0f, 90f);
                    transform.position = new Vector3(transform.position.x, n2Top.position.y, transform.position.z);
                    isOnGround = true;
                    speedX = 0f;
                    featherRigid.useGravity = true;
                }
            }
        }
        else
        {
            // Not started: motion is cancelled each frame but isOnGround is left as is.
            featherRigid.velocity = Vector3.zero;
            featherRigid.angularVelocity = Vector3.zero;
            speedX = 0f;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnCollisionEnter(Collision collision)
    {
        // The first two names always count; the other three count only while GlassCtrl2, WoodCtrl2
        // or IronCtrl2 respectively reports being on ground.
        if (collision.gameObject.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(39788)
            || collision.gameObject.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(39814)
            || (collision.gameObject.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(39840) && GlassCtrl2.isOnGround)
            || (collision.gameObject.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(39854) && WoodCtrl2.isOnGround)
            || (collision.gameObject.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(39866) && IronCtrl2.isOnGround))
        {
            // Collision landing is gated by InversionButton.canFeatherCollision and ignored during
            // inversion.
            if (InversionButton.canFeatherCollision && !InversionButton.instance.isInversion)
            {
                transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                isOnGround = true;
                speedX = 0f;
                transform.GetComponent<Rigidbody>().useGravity = true;
                // Same resting rotation as the boundary snaps in Update.
                transform.rotation = Quaternion.Euler(-90f, 0f, 90f);
            }
        }
    }
}
