/*
 * Moves a falling weight's Rigidbody by hand on every frame instead of leaving it to physics.
 * While the experiment runs, its vertical velocity is replaced by a speed that the previous frame
 * worked out from gravity and a drag factor set by a slider. Sideways drift is undone by pinning x
 * and z to stored values, which are refreshed only while the weight rests and the experiment is
 * stopped. Fixed y limits stop the weight at a bottom and a top height. The static isOnGround
 * flag, set at the bottom or by a wall hit during inversion, ends the drag update.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 砝码控制脚本
/// </summary>
public class IronCtrl : MonoBehaviour
{
    /// <summary>
    /// Static reference assigned in Start; if several objects carry this script, the last one to
    /// start wins.
    /// </summary>
    public static IronCtrl instance;
    public float ironSpeed;//重物的速度
    public float v0;//下落时阻尼时的初速度
    public float g;//自由落体重力加速度


    public float airForceNum;//空气阻力系数
    public float dragIndex;//砝码下落时总阻力系数
    public float y;//砝码y值，下落时使用
    public float posX, posZ;//砝码的xz轴位置

    public Rigidbody ironRigid;
    /// <summary>
    /// Static, so every IronCtrl shares it; this class only ever sets it to true.
    /// </summary>
    public static bool isOnGround;//是否落地

    private void Start()
    {
        ironRigid = transform.GetComponent<Rigidbody>();

        instance = this;
        g = 9.8f;
       
        airForceNum = 0.95f;
        v0 = 0;

    }

    /// <summary>
    /// 通过时间不断设置砝码速度
    /// </summary>
    void Update()
    {
        // Runs first each frame, so any sideways motion physics produced since the last frame is
        // undone.
        transform.localPosition = new Vector3(posX,transform.localPosition .y,posZ);//不断设置砝码 位置，防止砝码左右晃动

        // Applies the speed computed on the previous frame, because ironSpeed is only updated
        // further down.
        if (StartStopButton.instance.isStart)//实验开始后才可以设置速度，不然砝码不动
            ironRigid.velocity = new Vector3(0, ironSpeed, 0);

        if (isOnGround)//已经落地
        {
            if (!StartStopButton.instance.isStart)//实验开始前，砝码上升，速度为0
            {
                ironRigid.velocity = Vector3.zero;
                ironRigid.angularVelocity = Vector3.zero;

                // Captures the current horizontal spot, clamped to ±0.05, as the position pinned
                // on later frames.
                posX = Mathf.Clamp(transform.localPosition.x, -0.05f, 0.05f);
                posZ = Mathf.Clamp(transform.localPosition.z, -0.05f, 0.05f);
            }
        }
        else//砝码在半空中下落,因为一开始实验速度设为0，砝码是暂停在半空中的
        {
            // Reads the velocity physics produced since the last overwrite, so each frame adds one
            // step of reduced gravity to it.
            v0 = ironRigid.velocity.y;
            // Example: slider 0 gives 0.95 + 1 × 0.05 = 1.0, slider 0.5 gives 0.975 and slider 1
            // gives 0.95, so a higher slider value lowers the effective gravity.
            dragIndex = airForceNum + (1 - phy_gao_004.instance.airCoeSlider1.value) * (1 - airForceNum);//阻力系数跟随滑动条等比增加
            // With v0 = -1, dragIndex 0.975 and deltaTime 0.02: -1 - 9.8 × 0.975 × 0.02 ≈ -1.191,
            // which is applied on the next frame.
            ironSpeed = v0 - g * dragIndex * Time.deltaTime;//通过时间和后加速度重力加速度改变速度
        }

        //第一根系在滑块上的
        if (transform.localPosition.y < -0.57f)//砝码下落最底端的y值
        {
            // Snaps to just above the -0.57 trigger, so the check does not fire again next frame,
            // and marks the weight as landed.
            transform.localPosition = new Vector3(transform.localPosition.x, -0.565f, transform.localPosition.z);
            ironRigid.velocity = Vector3.zero;
            ironRigid.angularVelocity = Vector3.zero;
            isOnGround = true;
        }
        //第二根系在支架上的
        else if (transform.localPosition.y > 0.665f)
        {
            // Top stop: snaps to just under the 0.665 trigger and halts the body, leaving
            // isOnGround unchanged.
            transform.localPosition = new Vector3(transform.localPosition.x, 0.6575249f, transform.localPosition.z);
            ironRigid.velocity = Vector3.zero;
            ironRigid.angularVelocity = Vector3.zero;

            if (isOnGround)//已经落地
                if (!StartStopButton.instance.isStart)//实验开始前的初始状态（砝码在上）
                { }
                else//实验开始后，砝码又上升的话，速度归0
                    ironRigid.velocity = Vector3.zero;
        }
        else
        {
            if (isOnGround)//已经落地
                if (!StartStopButton.instance.isStart)//实验开始，但还在砝码未在上升
                {
                    ironRigid.velocity = Vector3.zero;
                    ironRigid.angularVelocity = Vector3.zero;
                    isOnGround = true;
                }
        }


        // While inversion is active, all motion is cancelled each frame, overriding the velocity
        // set above.
        if (InversionButton.instance.isInversion)//每做一次反转，法向力改变了，空气阻力系数也改变了
        {
            ironRigid.velocity = Vector3.zero;
            ironRigid.angularVelocity = Vector3.zero;
        }
    }

    /// <summary>
    /// 碰撞效果
    /// </summary>
    public void OnCollisionEnter(Collision collision)
    {
        // Exact name match. The weight snaps to the top or bottom rest height depending on which
        // side of y = 0 it is, and y exactly 0 leaves it unchanged.
        if (collision.gameObject.name == "drowscale_1")
        {
            if (transform.localPosition.y > 0)//第一跟线碰触的话，要保持水平，y值不变
            {
                transform.localPosition = new Vector3(transform.localPosition.x, 0.6575249f, transform.localPosition.z);
            }
            else if (transform.localPosition.y < 0)//第二根线碰触的话，要保持水平，y值不变
            {
                transform.localPosition = new Vector3(transform.localPosition.x, -0.565f, transform.localPosition.z);
            }
        }
        else if (collision.gameObject.name == "gaitiqiang ")
        {
            // The compared name includes its trailing space. The wall stops the weight only when
            // canCollision is set, and during inversion the hit also counts as landing, which ends
            // the drag update in Update.
            if (InversionButton.canCollision)//碰到次承力点，但是已经撤掉了，就直接穿透
            {
                if (InversionButton.instance.isInversion)//碰触了墙壁，重设正常
                {
                    ironRigid.velocity = Vector3.zero;
                    ironRigid.angularVelocity = Vector3.zero;

                    isOnGround = true;
                }
                else
                    ironRigid.velocity = Vector3.zero;
            }
        }
    
    }
}
