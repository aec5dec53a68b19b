/*
 * Drives a rigidbody at a fixed horizontal speed in a random direction, and restores that speed
 * after every collision so bounces never speed it up or slow it down.
 */
using UnityEngine;
using DG.Tweening;

public class phy_gao_063_Ball2 : MonoBehaviour
{
    public static float speed;
    Rigidbody rb;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }
    public void Init()
    {
        rb = GetComponent<Rigidbody>();
        float targetDeg;
        if (true)
        {
            targetDeg = Random.Range(0, 360) * Mathf.Deg2Rad;
        }
        rb.velocity = new Vector3(speed * Mathf.Cos(targetDeg), 0, speed * Mathf.Sin(targetDeg));
    }
    void OnCollisionExit(Collision collision)
    {
        // Keeps the bounce direction but resets its magnitude. A zero velocity stays zero.
        rb.velocity = rb.velocity.normalized * speed;
        float deg = Mathf.Atan2(rb.velocity.z, rb.velocity.x) * Mathf.Rad2Deg;
        // A yaw of -deg turns the child's local x axis onto the velocity. For example, velocity
        // (0,0,1) gives deg 90 and yaw -90.
        transform.GetChild(0).localEulerAngles = new Vector3(0, -deg, 0);
    }
}
