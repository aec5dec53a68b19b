/*
 * Drives a ball that is dragged into place, snapped onto a surface, then released to roll along a
 * track and back. Update handles holding and releasing through layer 8 and Lab3D.mouseState. While
 * idle it clamps the ball; during a drop, read from phy_gao_006.instance.isDroping and
 * dropPosition, it steers the ball's speed around the track centre guidaoMiddle. The
 * isFirstDroping and isSecondDroping flags split a drop into an outward leg and a return leg, and
 * a yellow marker is spawned where the outward leg ends. FixedUpdate leaves snapshot balls in
 * pictureTra during the first leg, while the trigger and collision handlers stop the ball on the
 * ground or at fctPopWorld.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public partial class phy_gao_006_BallCtrl : MonoBehaviour {
    public GameObject virtualYellowBall;//铅球的预设

    /// <summary>
    /// Assigned in Start, so it refers to the most recently started instance and is null before any
    /// Start runs.
    /// </summary>
    public static phy_gao_006_BallCtrl instance;
    public Rigidbody ballRigid;
    public float h;//落下的高度
    public float dropTime;//落下的时间
    public float x, y;//重置时的坐标值
    public float ballR;//落下小球的半径
    public float guidaoMiddleLToR;//左到右的滑轨中心的横坐标
    public float guidaoMiddleRToL;//右到左的滑轨中心的横坐标
    /// <summary>
    /// Which side of this x the drop position lies on decides the direction of every speed change
    /// in Update.
    /// </summary>
    public float guidaoMiddle;//滑轨中心的横坐标，在start里面进行赋值
    public bool canUpdateH;//是否可以自由落体从而更新h
    public bool isFirstDroping;//是否是第一个球在下降
    public bool isSecondDroping;//是否是第二个球在下降
    public bool isAddFirstVelocity;
    public bool isAddSecondVelocity;
    /// <summary>
    /// Set once Update hides a marker at the ball's x, and cleared 0.1 s after the ball rests on
    /// Ground, which lets that check run again.
    /// </summary>
    public bool isVirtualHide;
    public GameObject pictureBall;//图片空间对应的小球预设
    public Transform pictureTra;//图片空间的tra
    public Transform virtualBallTra;
    public Transform moveTra;//移动物块的tra
    public float addSpeedLeft;//左滑轨给小球加的水平方向的速度
    public float addSpeedRight;//右滑轨给小球加的水平方向的速度
    public float moveScale;//物块移动时的宽度缩放系数
    private RaycastHit ballHit;
    /// <summary>
    /// Scales moveDrop, the height taken off the friction speed formula in Update; e.g. xishu 0.1
    /// with move at y 0.16 gives 0.05.
    /// </summary>
    public float xishu;
    /// <summary>
    /// Last settled position; moving more than 0.2 * ballR (0.0036 with ballR 0.018) away from it
    /// makes Update snap the ball again.
    /// </summary>
    public Vector3 originalPosition, resetPosition;

    /// <summary>
    /// The values assigned here replace any set on the component before Start.
    /// </summary>
    private void Start() {
        instance = this;
        ballRigid = GetComponent<Rigidbody>();
        originalPosition = transform.position;
        ballR = 0.018f;
        guidaoMiddle = -0.15f;
        guidaoMiddleRToL = -0.18f;
        guidaoMiddleLToR = -0f;
        resetPosition = transform.position;
        addSpeedLeft = 0.08f;
        addSpeedRight = 0.12f;
        moveScale = 0.8f;
    }


    private void Update() {
        // Layer 8 with mouseState 1 is treated as the ball being held: gravity and any drop stop,
        // and all markers are shown with their colliders off.
        if (gameObject.layer == 8 && Lab3D.mouseState == 1) {
            ballRigid.useGravity = false;
            canUpdateH = false;
            h = 0;
            phy_gao_006.instance.isDroping = false;
            for (int i = 0; i < virtualBallTra.childCount; i++) {
                virtualBallTra.GetChild(i).gameObject.SetActive(true);
                virtualBallTra.GetChild(i).GetComponent<SphereCollider>().enabled = false;
            }
        }

        if (CameraMain_S.IsChange) {
            // The ball settles either when it is released and idle or when it has sunk below y
            // 0.075.
            if ((gameObject.layer == 0 && Lab3D.mouseState == 0 && !phy_gao_006.instance.isDroping) || transform.position.y < 0.075f) {
                Vector3 offset = transform.position - originalPosition;
                if (offset.magnitude > 0.2f * ballR) {
                    // If this ray hits nothing, ballHit.transform is null and the upward ray is
                    // used instead.
                    Physics.Raycast(transform.position, Vector3.down, out ballHit);
                    if (ballHit.transform != null && ballHit.transform.gameObject.name == "virtualTeacherport(Clone)") {
                        // The ball sits on the hit surface, its centre one radius above the hit
                        // point.
                        transform.position = ballHit.point + Vector3.up * ballR;
                    }
                    else {
                        if (Physics.Raycast(transform.position, Vector3.up, out ballHit)) {
                            // An upward hit means the ball is below a surface, so it is lifted
                            // onto it with an extra 0.008 gap.
                            transform.position = ballHit.point + Vector3.up * (ballR + 0.008f);
                        }
                    }
                    originalPosition = transform.position;
                    ballRigid.useGravity = false;
                    ballRigid.velocity = Vector3.zero;
                    ballRigid.angularVelocity = Vector3.zero;
                }
                // Colliders are restored after the drag even when the ball did not move far enough
                // to be snapped.
                for (int i = 0; i < virtualBallTra.childCount; i++) {
                    virtualBallTra.GetChild(i).GetComponent<SphereCollider>().enabled = true;
                }
                gameObject.layer = 0;
            }
        }
        else if (gameObject.layer == 8 && Lab3D.mouseState == 0) {
            Vector3 offset = transform.position - originalPosition;
            if (offset.magnitude > 0.2f * ballR || transform.position.y < 0.075f) {
                Physics.Raycast(transform.position, Vector3.down, out ballHit);
                if (ballHit.transform != null && ballHit.transform.gameObject.name == "virtualTeacherport(Clone)") {
                    transform.position = ballHit.point + Vector3.up * ballR;
                }
                else if (Physics.Raycast(transform.position, Vector3.up, out ballHit)) {
                    transform.position = ballHit.point + Vector3.up * (ballR + 0.008f);
                }
                originalPosition = transform.position;
                ballRigid.useGravity = false;
                ballRigid.velocity = Vector3.zero;
                ballRigid.angularVelocity = Vector3.zero;
            }
            for (int i = 0; i < virtualBallTra.childCount; i++) {
                virtualBallTra.GetChild(i).GetComponent<SphereCollider>().enabled = true;
            }
            gameObject.layer = 0;
        }

        if (!phy_gao_006.instance.isDroping) {
            // While idle, the ball stays inside the track area and on the z = 0 plane.
            x = Mathf.Clamp(transform.position.x, -0.62f, 0.4625446f);
            y = Mathf.Clamp(transform.position.y, 0.05f, 0.4f);
            transform.position = new Vector3(x, y, 0);

            if (!isVirtualHide) {
                for (int i = 0; i < virtualBallTra.childCount; i++) {
                    // Hides any marker within 0.001 of the ball's x and sets isVirtualHide, so the
                    // scan stops until that flag is cleared.
                    if (Mathf.Abs(transform.position.x - virtualBallTra.GetChild(i).position.x) <= 0.001f) {
                        virtualBallTra.GetChild(i).gameObject.SetActive(false);
                        isVirtualHide = true;
                    }
                }
            }
        }
        else {
            // A drop from the left first rolls right, so a velocity x at or below -0.01 means it
            // has turned back; the mirror case holds for the right. At that point a marker is left
            // and the return leg begins.
            if ((phy_gao_006.instance.dropPosition.x < guidaoMiddle && ballRigid.velocity.x <= -0.01f)
                || (phy_gao_006.instance.dropPosition.x > guidaoMiddle && ballRigid.velocity.x >= 0.01f)) {
                if (isFirstDroping) {
                    GameObject go = Instantiate(virtualYellowBall);
                    go.transform.SetParent(virtualBallTra);
                    go.transform.position = this.transform.position;
                    isFirstDroping = false;
                    isSecondDroping = true;
                }
            }

            if (isFirstDroping && !isAddFirstVelocity) {
                if (phy_gao_006.instance.dropPosition.x < guidaoMiddle) {
                    if (transform.position.x > guidaoMiddle) {
                        // One-time push on crossing the centre, scaled by drop height and block
                        // height: dropY 0.2458359 with moveTra at y 0.32 gives the full 0.08,
                        // while moveTra at y 0.024 cuts the factor to 1 - 0.8 = 0.2, giving 0.016.
                        ballRigid.velocity += addSpeedLeft * Vector3.right * phy_gao_006.instance.dropPosition.y / 0.2458359f * (1 - moveScale * (0.32f - moveTra.position.y) / 0.296f);
                        isAddFirstVelocity = true;
                    }
                }
                else if (phy_gao_006.instance.dropPosition.x > guidaoMiddle) {
                    if (transform.position.x < guidaoMiddle) {
                        // Mirror of the push above, leftward, using addSpeedRight and its own
                        // height divisor.
                        ballRigid.velocity += addSpeedRight * Vector3.left * phy_gao_006.instance.dropPosition.y / 0.3408826f * (1 - moveScale * (0.32f - moveTra.position.y) / 0.296f);
                        isAddFirstVelocity = true;
                    }
                }
            }

            if (isSecondDroping && phy_gao_006.instance.frictionSlider.value == 0f) {
                if (phy_gao_006.instance.dropPosition.x < guidaoMiddle) {
                    if (transform.position.x < guidaoMiddle && !isAddSecondVelocity) {
                        // On the return leg, crossing back to the drop side gives a one-time push
                        // of 0.29 * dropY / 0.663 toward the drop point.
                        ballRigid.velocity += 0.29f * Vector3.left * phy_gao_006.instance.dropPosition.y / 0.663f;
                        isAddSecondVelocity = true;
                    }
                }
                else if (phy_gao_006.instance.dropPosition.x > guidaoMiddle) {
                    if (transform.position.x > guidaoMiddle && !isAddSecondVelocity) {
                        ballRigid.velocity += 0.29f * Vector3.right * phy_gao_006.instance.dropPosition.y / 0.663f;
                        isAddSecondVelocity = true;
                    }
                }

                // Coming within 0.01 of the drop x ends the drop and freezes the ball; this stop
                // sits inside the zero-friction branch.
                if (Mathf.Abs(transform.position.x - phy_gao_006.instance.dropPosition.x) < 0.01f) {
                    isSecondDroping = false;
                    phy_gao_006.instance.isDroping = false;
                    ballRigid.useGravity = false;
                    ballRigid.velocity = Vector3.zero;
                    ballRigid.angularVelocity = Vector3.zero;
                }
            }

            if (phy_gao_006.instance.frictionSlider.value == 0f) {
                // With zero friction the speed is forced to energy conservation from the release
                // height: v = sqrt(2*9.81*(dropY - y)); e.g. dropY 0.3, y 0.1 gives about 1.98. If
                // y rises above dropY the speed is set to zero.
                ballRigid.velocity = ballRigid.velocity.normalized * Mathf.Sqrt(Mathf.Max(0f, 2 * 9.81f * (phy_gao_006.instance.dropPosition.y - transform.position.y)));
            }
            else if (isFirstDroping) {
                // Height lost to the block: zero when move sits at y 0.32, and equal to xishu when
                // it is at y 0.
                float moveDrop = xishu * (0.32f - phy_gao_006.instance.move.transform.position.y) / 0.32f;
                if (phy_gao_006.instance.dropPosition.x < -0.15f && transform.position.x > -0.15f) {
                    // With friction, the usable height is dropY * (0.5 + 0.5 * (1 - friction)) - y
                    // - moveDrop; e.g. dropY 0.3, friction 0.5, y 0.1 and moveDrop 0 give 0.125
                    // and a speed of about 1.57. When this height is not positive, the velocity is
                    // left unchanged, and the rule applies only after the ball crosses x -0.15.
                    if (phy_gao_006.instance.dropPosition.y * (0.5f + 0.5f * (1 - phy_gao_006.instance.frictionSlider.value)) - transform.position.y > 0
                        && phy_gao_006.instance.dropPosition.y * (0.5f + 0.5f * (1 - phy_gao_006.instance.frictionSlider.value)) - transform.position.y - moveDrop > 0) {
                        ballRigid.velocity = ballRigid.velocity.normalized * Mathf.Sqrt(2 * 9.81f * (phy_gao_006.instance.dropPosition.y * (0.5f + 0.5f * (1 - phy_gao_006.instance.frictionSlider.value)) - transform.position.y - moveDrop));
                    }
                }
                else if (phy_gao_006.instance.dropPosition.x > -0.15f && transform.position.x < -0.15f) {
                    // This branch tests the height with moveDrop subtracted, matching the value
                    // inside the root.
                    if (phy_gao_006.instance.dropPosition.y * (0.5f + 0.5f * (1 - phy_gao_006.instance.frictionSlider.value)) - transform.position.y - moveDrop > 0) {
                        ballRigid.velocity = ballRigid.velocity.normalized * Mathf.Sqrt(2 * 9.81f * (phy_gao_006.instance.dropPosition.y * (0.5f + 0.5f * (1 - phy_gao_006.instance.frictionSlider.value)) - transform.position.y - moveDrop));
                    }
                }
            }
        }

        // Any frame with mouseState 0 returns the ball to layer 0.
        if (Lab3D.mouseState == 0) {
            gameObject.layer = 0;
        }
    }

    private void FixedUpdate() {
        if (this.isFirstDroping && phy_gao_006.instance.isDroping) {
            dropTime += Time.fixedDeltaTime;
            // A snapshot is spawned when dropTime is within 0.005 of a multiple of 0.1, after the
            // first 0.05 s. Both sides of the remainder are tested because float accumulation can
            // land just below or just above the multiple.
            if (dropTime > 0.05f && ((0.1f - dropTime % 0.1f) <= 0.005f || dropTime % 0.1f <= 0.005f)) {
                Instantiate(pictureBall, this.transform.position, Quaternion.identity).transform.SetParent(pictureTra, true);
            }
        }
    }



    public void OnTriggerStay(Collider other) {
        if (other.tag == "Ground") {
            // Resting on Ground while no drop runs freezes the ball at the ground object's
            // position, and each such frame starts another coroutine.
            if (!phy_gao_006.instance.isDroping) {
                ballRigid.useGravity = false;
                ballRigid.velocity = Vector3.zero;
                ballRigid.angularVelocity = Vector3.zero;
                transform.position = other.transform.position;
                StartCoroutine(SetIsVirtualHide());
            }
        }
    }

    /// <summary>
    /// Clears isVirtualHide after 0.1 s so that Update checks again for a marker under the ball.
    /// </summary>
    private IEnumerator SetIsVirtualHide() {
        yield return new WaitForSeconds(0.1f);
        isVirtualHide = false;

    }


    public void OnCollisionEnter(Collision collision) {

        // Hitting fctPopWorld ends the outward leg. On the first leg, a marker is placed at the
        // ball and any marker at its x, the new one included, is hidden before
        // phy_gao_006.TiShiXiuGaiWeiZhi is called. The ball is frozen, but
        // phy_gao_006.instance.isDroping is left as it was.
        if (collision.gameObject.name == "fctPopWorld") {
            if (isFirstDroping) {
                GameObject go = Instantiate(virtualYellowBall);
                go.transform.SetParent(virtualBallTra);
                go.transform.position = this.transform.position;
                for (int i = 0; i < virtualBallTra.childCount; i++) {
                    if (Mathf.Abs(virtualBallTra.GetChild(i).position.x - transform.position.x) <= 0.001f) {
                        virtualBallTra.GetChild(i).gameObject.SetActive(false);
                    }
                }
                phy_gao_006.TiShiXiuGaiWeiZhi();
            }
            isFirstDroping = false;
            ballRigid.useGravity = false;
            ballRigid.velocity = Vector3.zero;
            ballRigid.angularVelocity = Vector3.zero;
        }
    }
}
