/*
 * Drives the projectile ball using the shared phy_gao_017 controller. While the controller's
 * isFixBallPos is set, Update holds the ball on its plane and inside bounds, and trigger and
 * collision callbacks with the object named zeroZero handle the drop. When the controller's
 * startDrop is set, the first trigger contact clears it, plays a sound whose volume comes from two
 * heights and turns off gravity on the controller's rigidbody. If the drop height is small enough,
 * it also places a black dot at the predicted landing point. Contact with zeroZero while no drop
 * is pending flattens the motion and halves the speed once.
 */
using UnityEngine;

public class phy_gao_017_Ball : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so a later-started ball overwrites it.
    /// </summary>
    public static phy_gao_017_Ball instance;
    public Transform DotTra;
    public Transform Bottom;
    public GameObject blackDot;
    public bool hadDot;
    public bool isJianSu;

    Rigidbody ballRigid;
    AudioSource audioSource;

    private void Start()
    {
        instance = this;
        ballRigid = GetComponent<Rigidbody>();
        isJianSu = false;
        audioSource = GetComponent<AudioSource>();
        hadDot = false;
    }

    private void Update()
    {
        if (phy_gao_017.instance.isFixBallPos)
        {
            // Keeps the ball from going below the huaCao height or past x 0.2, pinning z to
            // -0.0406 in both cases.
            if (transform.position.y < phy_gao_017.instance.huaCao.position.y)
            {
                transform.position = new Vector3(transform.position.x, phy_gao_017.instance.huaCao.position.y, -0.0406f);
            }

            if (transform.position.x > 0.2f)
            {
                transform.position = new Vector3(0.2f, transform.position.y, -0.0406f);
            }
        }
    }

    public void OnTriggerStay(Collider other)
    {
        if (other.gameObject.name == "zeroZero")
        {
            // startDrop is cleared first so the sound, the gravity change and the dot happen once
            // per drop, even though OnTriggerStay repeats every physics step.
            if (phy_gao_017.instance.startDrop)
            {
                phy_gao_017.instance.startDrop = false;

                // For example, ciTieTra at y 0.487 and huaCao at y 0.064 give 0.2 + 0.2, a volume
                // of 0.4.
                audioSource.volume = 0.2f * (phy_gao_017.instance.ciTieTra.position.y - 0.377f) / 0.11f +  //吸附下落
                    0.2f * (0.364f - phy_gao_017.instance.huaCao.position.y) / 0.3f; //降速
                audioSource.Play();

                phy_gao_017.instance.ballRigid.useGravity = false;

                //判断零零位置和画槽点位置
                if (phy_gao_017.instance.zeroZero.position.y - phy_gao_017.instance.huaCao.position.y <= 0.3f)
                {
                    if (phy_gao_017.instance.isShowFlash)
                    {
                        return;
                    }

                    var clone = Instantiate(blackDot);

                    clone.gameObject.SetActive(true);

                    // The fall time comes from t = sqrt(2h / 9.81). A height of 0.2 gives about
                    // 0.202, so with velocity.x of 1 the dot lands about 0.202 right of zeroZero,
                    // at huaCao height; the clone keeps its own z.
                    var t = Mathf.Sqrt(2f * (phy_gao_017.instance.zeroZero.position.y - phy_gao_017.instance.huaCao.position.y) / 9.81f);

                    clone.transform.position =
                        new Vector3(phy_gao_017.instance.zeroZero.position.x + ballRigid.velocity.x * t,
                            phy_gao_017.instance.huaCao.position.y, clone.transform.position.z);

                    clone.transform.SetParent(DotTra);

                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }
        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "DiMianCollider")
        {
            // Touching the object named DiMianCollider stops the controller's rigidbody.
            phy_gao_017.instance.ballRigid.velocity = Vector3.zero;
        }
    }

    public void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.name == "zeroZero")
        {
            //使球保持在平面直线运动
            phy_gao_017.instance.ball.position = new Vector3(
                phy_gao_017.instance.ball.position.x, phy_gao_017.instance.ball.position.y, -0.0406f);

            ballRigid.velocity = new Vector3(ballRigid.velocity.x, 0, 0);//去掉Y轴上的速度  

            //开始降速
            if (!phy_gao_017.instance.startDrop && !isJianSu)
            {
                // Halving is guarded by isJianSu, which only Start resets, so it happens once per
                // ball.
                ballRigid.velocity *= 0.5f;
                ballRigid.velocity = new Vector3(ballRigid.velocity.x, 0, 0);//去掉Y轴上的速度 
                isJianSu = true;
            }
        }
    }
}
