/*
 * Moves a ball by hand each frame while isMoving is set: a steady drift along a random horizontal
 * heading plus random jitter in position and rotation. Both are scaled down by the inverse square
 * of the ball's scale. The heading is redrawn after a random number of frames. Init must run
 * before moving, and the static offsets are shared by every ball.
 */
using UnityEngine;
using DG.Tweening;

public partial class phy_gao_063_Ball : MonoBehaviour
{
    public bool isMoving;
    public static float offsetLength;
    public static float offsetRot;

    public float scale;
    private float scale_k;
    private int targetDeg;
    private Vector3 targetDir;

    private int count;
    private int curCount;

    public void Init(float scale)
    {
        // Larger balls move less. For example, scale 2 gives scale_k 0.25 and mass 4, so steps are
        // a quarter as long.
        scale_k = 1 / (scale * scale);
        isMoving = false;
        this.scale = scale;
        GetComponent<Rigidbody>().mass = scale * scale;
        targetDeg = Random.Range(0, 360);
        RandomTarget();
    }

    void Update()
    {
        if (isMoving)
        {
            Vector3 pos;
            if (true)
            {
                pos = transform.localPosition;
                Vector3 offset;
                if (true)
                {
                    offset.x = Random.Range(-offsetLength, offsetLength);
                    offset.y = 0;
                    offset.z = Random.Range(-offsetLength, offsetLength);
                }
                // The drift is offsetLength along targetDir, with up to ±offsetLength of jitter on
                // x and z, all times scale_k. Height never changes.
                pos += (targetDir * offsetLength + offset) * scale_k;
            }
            transform.localPosition = pos;
            Vector3 euler;
            if (true)
            {
                euler = transform.localEulerAngles;
                Vector3 rotate;
                if (true)
                {
                    rotate.x = Random.Range(-offsetRot, offsetRot);
                    rotate.y = Random.Range(-offsetRot, offsetRot);
                    rotate.z = Random.Range(-offsetRot, offsetRot);
                }
                // Rotation jitter is up to ±offsetRot degrees per axis, also scaled by scale_k.
                euler += rotate * scale_k;
            }
            transform.localEulerAngles = euler;
            curCount++;
            // Counts frames, not seconds, so the time between heading changes depends on frame
            // rate.
            if (curCount >= count)
            {
                RandomTarget();
            }
        }
    }

    void RandomTarget()
    {
        targetDeg = Random.Range(0, 360);
        targetDir = new Vector3(Mathf.Cos(targetDeg * Mathf.Deg2Rad), 0, Mathf.Sin(targetDeg * Mathf.Deg2Rad));
        // The integer Range excludes its upper bound, so a heading lasts 10 to 99 frames.
        count = Random.Range(10, 100);
        curCount = 0;
    }
}
