/*
 * Same vertical motion as GlassCtrl: x and z are clamped to ±0.05 local, rotation is held at
 * identity, and landing snaps to local y -0.565 or 0.6575249. Here drag comes from airCoeSlider2,
 * read at double weight. The static isOnGround is read by FeatherCtrl2 to decide whether a hit on
 * this object counts as landing.
 */
using UnityEngine;

public class GlassCtrl2 : MonoBehaviour {

    public static GlassCtrl2 instance;
	public float glassSpeed;                        //杯子运动的速度
    public float v0;                                   //速度
    public float g;                                    //重力
    public float airForceNum;                 //空气阻力系数
    public float dragIndex;

    public float posX;
    public float posZ;

    /// <summary>
    /// Shared by all instances; set true on each landing here, never cleared in this class.
    /// </summary>
    public static bool isOnGround;

	private Rigidbody glassRigid;   //杯子的刚体属性

	void Start () {

        instance = this;
        v0 = 0;                                                         //杯子运动速度初始为0
        g = 9.8f;                                                        //设为常量
        airForceNum = 0.95f;                                     //这只是这个碗的空气系数
        glassRigid = transform.GetComponent<Rigidbody>();
	}

	/// <summary>
	/// Clamping runs every frame, even during inversion, because it sits before the early return.
	/// </summary>
	void Update () {
        posX = Mathf.Clamp(transform.localPosition.x, -0.05f, 0.05f);                   //限定杯子只能在一个范围内
        posZ = Mathf.Clamp(transform.localPosition.z, -0.05f, 0.05f);
        transform.localPosition = new Vector3(posX, transform.localPosition.y, posZ);

        if (InversionButton.instance.isInversion)
        {
            return;
        }

        // Rotation is reset only when not inverting.
        transform.rotation = Quaternion.identity;
        if (StartStopButton.instance.isStart)
        {
            if (isOnGround)
            {
                if (glassRigid.velocity != Vector3.zero)
                {
                    glassRigid.velocity = Vector3.zero;
                    glassRigid.angularVelocity = Vector3.zero;
                }
            }
            else
            {
                // Slider 0.25 gives 0.95 + 0.5 * 0.05 = 0.975; slider 0.5 gives 0.95; slider 1
                // gives 0.90, so above 0.5 the fall becomes gentler than in GlassCtrl.
                dragIndex = airForceNum + (1 - phy_gao_004.instance.airCoeSlider2.value * 2) * (1 - airForceNum);//阻力指数
                // The read-back speed includes any gravity the engine has applied, so the drag
                // term adds to it rather than replacing it.
                v0 = glassRigid.velocity.y;
                glassSpeed = v0 - g * dragIndex * Time.deltaTime;           //杯子运动中力分析的公式，判断一次之后给杯子速度
                glassRigid.velocity = new Vector3(0, glassSpeed, 0);
            }

            //下边不准掉出去
            if (transform.localPosition.y < -0.57f)
            {
                glassRigid.velocity = Vector3.zero;
                glassRigid.angularVelocity = Vector3.zero;
                // -0.565 is just inside the -0.57 trigger, so the snap does not retrigger next
                // frame.
                transform.localPosition = new Vector3(transform.localPosition.x, -0.565f, transform.localPosition.z);
                isOnGround = true;
            }
            //限定杯子不能无限吹起来
            if (transform.localPosition.y > 0.665f)
            {
                glassRigid.velocity = Vector3.zero;
                glassRigid.angularVelocity = Vector3.zero;
                // 0.6575249 is below the 0.665 trigger for the same reason.
                transform.localPosition = new Vector3(transform.localPosition.x, 0.6575249f, transform.localPosition.z);
                isOnGround = true;
            }
        }
        else
        {
            // Not started: motion is cancelled each frame without touching isOnGround.
            glassRigid.velocity = Vector3.zero;
            glassRigid.angularVelocity = Vector3.zero;
        }
    }

	public void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.name == "GlassBottom" || collision.gameObject.name == "UNREADABLE_NAME")
		{
            // Landing by collision is skipped unless InversionButton.canCollision is set and no
            // inversion is running.
            if (InversionButton.canCollision)
            {
                if (InversionButton.instance.isInversion == false)
                {
                    glassRigid.velocity = Vector3.zero;
                    glassRigid.angularVelocity = Vector3.zero;
                    isOnGround = true;
                    // Position above or below local 0 picks the top or bottom rest height; exactly
                    // 0 keeps the current height.
                    if (transform.localPosition.y > 0)
                    {
                        transform.localPosition = new Vector3(transform.localPosition.x, 0.6575249f, transform.localPosition.z);
                    }
                    else if (transform.localPosition.y < 0)
                    {
                        transform.localPosition = new Vector3(transform.localPosition.x, -0.565f, transform.localPosition.z);
                    }
                }
            }
		}
	}
}
