/*
 * Captures the state of both moving pieces into the shared phy_gao_101.instance on the first
 * collision-stay frame after the run starts. A one-shot isFirstCollision flag limits the capture
 * to a single frame. For each piece, the sign of its x velocity decides whether its leading edge
 * is tested against leftJiGuang or rightJiGuang first. The results are written to the JiLuleft and
 * NoRecordAfter flags, and the x velocities are saved as v1Late and v2Late. Start and Update are
 * empty.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class phy_gao_101_LeftCollision : MonoBehaviour
{
     [MethodImpl(MethodImplOptions.NoInlining)]
private void Start()
    {
        
    }

     [MethodImpl(MethodImplOptions.NoInlining)]
private void Update()
    {
        
    }

    //这个方法是碰撞阶段被执行,有另个碰撞的collision参数,游戏对象的collider.作碰撞参数传递给它
     [MethodImpl(MethodImplOptions.NoInlining)]
public void OnCollisionStay(Collision collision)
    {
        // No contact is recorded until isStart is set on the shared instance.
        if (!phy_gao_101.instance.isStart)
        {
            return;
        }
        if (!phy_gao_101.instance.isFirstCollision)
        {
            return;
        }

        // Clearing isFirstCollision makes later stays return early until it is set true again.
        phy_gao_101.instance.isFirstCollision = false;
        phy_gao_101.instance.isPengZhuang = true;
        // The positions at the moment of contact are saved for both pieces.
        phy_gao_101.instance.leftPengZhuangBackPosX = phy_gao_101.instance.left.position.x;
        phy_gao_101.instance.rightPengZhuangBackPosX = phy_gao_101.instance.right.position.x;

        //左挡光片
        if (phy_gao_101.instance.leftRigid.velocity.x > 0)
        {
            // When moving in +x, the leading edge is the center plus half of zheGuangPian. For
            // example, with center 1.0, zheGuangPian 0.2 and leftJiGuang at 1.2, the edge is 1.1 <
            // 1.2, so leftJiLuleft becomes true.
            if (phy_gao_101.instance.left.position.x + phy_gao_101.instance.zheGuangPian * 0.5f <
                phy_gao_101.instance.leftJiGuang.position.x)
            {
                phy_gao_101.instance.leftJiLuleft = true;
            }
            else
            {
                phy_gao_101.instance.leftJiLuleft = false;
                // The edge has already reached leftJiGuang. If it is still short of rightJiGuang,
                // leftNoRecordAfter is cleared; past both gates it keeps its earlier value.
                if (phy_gao_101.instance.left.position.x + phy_gao_101.instance.zheGuangPian * 0.5f <
                    phy_gao_101.instance.rightJiGuang.position.x)
                {
                    phy_gao_101.instance.leftNoRecordAfter = false;
                }
            }
        }
        else if (phy_gao_101.instance.leftRigid.velocity.x < 0)
        {
            // When moving in -x, the leading edge is the center minus half the width. It is tested
            // against rightJiGuang first and then against leftJiGuang, mirroring the +x case.
            if (phy_gao_101.instance.left.position.x - phy_gao_101.instance.zheGuangPian * 0.5f >
                phy_gao_101.instance.rightJiGuang.position.x)
            {
                phy_gao_101.instance.leftJiLuleft = false;
            }
            else
            {
                phy_gao_101.instance.leftJiLuleft = true;
                if (phy_gao_101.instance.left.position.x - phy_gao_101.instance.zheGuangPian * 0.5f >
                    phy_gao_101.instance.leftJiGuang.position.x)
                {
                    phy_gao_101.instance.leftNoRecordAfter = false;
                }
            }
        }

        //右挡光片
        if (phy_gao_101.instance.rightRigid.velocity.x > 0)
        {
            // The right piece follows the same gate tests as the left one, using its own position
            // and velocity.
            if (phy_gao_101.instance.right.position.x + phy_gao_101.instance.zheGuangPian * 0.5f <
                phy_gao_101.instance.leftJiGuang.position.x)
            {
                phy_gao_101.instance.rightJiLuleft = true;
            }
            else
            {
                phy_gao_101.instance.rightJiLuleft = false;
                if (phy_gao_101.instance.right.position.x + phy_gao_101.instance.zheGuangPian * 0.5f <
                    phy_gao_101.instance.rightJiGuang.position.x)
                {
                    phy_gao_101.instance.rightNoRecordAfter = false;
                }
            }
        }
        else if (phy_gao_101.instance.rightRigid.velocity.x < 0)
        {
            if (phy_gao_101.instance.right.position.x - phy_gao_101.instance.zheGuangPian * 0.5f >
                phy_gao_101.instance.rightJiGuang.position.x)
            {
                phy_gao_101.instance.rightJiLuleft = false;
            }
            else
            {
                phy_gao_101.instance.rightJiLuleft = true;
                if (phy_gao_101.instance.right.position.x - phy_gao_101.instance.zheGuangPian * 0.5f >
                    phy_gao_101.instance.leftJiGuang.position.x)
                {
                    phy_gao_101.instance.rightNoRecordAfter = false;
                }
            }
        }

        // If a velocity's x is exactly 0, neither branch ran for that piece, so its flags keep
        // their earlier values; only its velocity is stored here.
        phy_gao_101.instance.v1Late = phy_gao_101.instance.leftRigid.velocity.x;
        phy_gao_101.instance.v2Late = phy_gao_101.instance.rightRigid.velocity.x;
    }
}
