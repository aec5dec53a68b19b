/*
 * Pushes the ball toward its parent's origin whenever it hits a collider whose parent has a
 * specific name.
 */
using UnityEngine;
using DG.Tweening;

public class phy_gao_063_MainBall : MonoBehaviour
{
    Rigidbody rb;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.parent != null && collision.transform.parent.gameObject.name == "迷宫/rigibodys")
        {
            Vector3 dir;
            if (true)
            {
                dir = transform.localPosition;
                // At the exact origin, normalized gives zero and no push is applied.
                dir = -dir.normalized;
            }
            rb.AddForce(dir * 100);
        }
    }
}
