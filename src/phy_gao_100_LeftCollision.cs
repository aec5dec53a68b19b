/*
 * When the left body's contact ends during a run, this records the post-collision state once into
 * the phy_gao_100 singleton. That state covers both bodies' x positions, which side of the two
 * light gates each body's edge lies on, and both x velocities. The isFirstCollision flag is
 * checked and cleared first, so later exits in the same run change nothing.
 */
using UnityEngine;

public class phy_gao_100_LeftCollision : MonoBehaviour
{
    private void Start()
    {

    }

    private void Update()
    {

    }

    public void OnCollisionExit(Collision collision)
    {
        // Contacts that end outside an active run are ignored.
        if (!phy_gao_100.instance.isStart)
        {
            return;
        }

        // 只处理第一次碰撞
        if (!phy_gao_100.instance.isFirstCollision)
        {
            return;
        }

        // Clearing the flag right away makes any later exit return at the check above, so repeated
        // contacts cannot overwrite the recorded values.
        phy_gao_100.instance.isFirstCollision = false;
        phy_gao_100.instance.isPengZhuang = true;

        // 记录碰撞回撤的位置
        phy_gao_100.instance.leftPengZhuangBackPosX = phy_gao_100.instance.left.position.x;
        phy_gao_100.instance.rightPengZhuangBackPosX = phy_gao_100.instance.right.position.x;

        // 左侧往右
        if (phy_gao_100.instance.leftRigid.velocity.x > 0)
        {
            // Moving right, the leading edge is the position plus half of zheGuangPian. With
            // position 0.2 and zheGuangPian 0.02 the edge is 0.21; if leftJiGuang is at 0.3,
            // leftJiLuleft becomes true. Past that gate, leftNoRecordAfter is cleared if the edge
            // is still before rightJiGuang. Here this flag is only ever set false.
            if (phy_gao_100.instance.left.position.x + phy_gao_100.instance.zheGuangPian * 0.5f < phy_gao_100.instance.leftJiGuang.position.x)
            {
                phy_gao_100.instance.leftJiLuleft = true;
            }
            else
            {
                phy_gao_100.instance.leftJiLuleft = false;

                if (phy_gao_100.instance.left.position.x + phy_gao_100.instance.zheGuangPian * 0.5f < phy_gao_100.instance.rightJiGuang.position.x)
                {
                    phy_gao_100.instance.leftNoRecordAfter = false;
                }
            }
        }

        // 左侧往左
        else if (phy_gao_100.instance.leftRigid.velocity.x < 0)
        {
            // Moving left mirrors the rightward case: the leading edge is the position minus half
            // of zheGuangPian, tested first against rightJiGuang and then against leftJiGuang. At
            // zero velocity neither branch runs and the flags keep their values.
            if (phy_gao_100.instance.left.position.x - phy_gao_100.instance.zheGuangPian * 0.5f > phy_gao_100.instance.rightJiGuang.position.x)
            {
                phy_gao_100.instance.leftJiLuleft = false;
            }
            else
            {
                phy_gao_100.instance.leftJiLuleft = true;

                if (phy_gao_100.instance.left.position.x - phy_gao_100.instance.zheGuangPian * 0.5f > phy_gao_100.instance.leftJiGuang.position.x)
                {
                    phy_gao_100.instance.leftNoRecordAfter = false;
                }
            }
        }

        // 右侧往右
        if (phy_gao_100.instance.rightRigid.velocity.x > 0)
        {
            // The right body gets the same edge and gate tests, written into rightJiLuleft and
            // rightNoRecordAfter.
            if (phy_gao_100.instance.right.position.x + phy_gao_100.instance.zheGuangPian * 0.5f < phy_gao_100.instance.leftJiGuang.position.x)
            {
                phy_gao_100.instance.rightJiLuleft = true;
            }
            else
            {
                phy_gao_100.instance.rightJiLuleft = false;

                if (phy_gao_100.instance.right.position.x + phy_gao_100.instance.zheGuangPian * 0.5f < phy_gao_100.instance.rightJiGuang.position.x)
                {
                    phy_gao_100.instance.rightNoRecordAfter = false;
                }
            }
        }

        // 右侧往左
        else if (phy_gao_100.instance.rightRigid.velocity.x < 0)
        {
            if (phy_gao_100.instance.right.position.x - phy_gao_100.instance.zheGuangPian * 0.5f > phy_gao_100.instance.rightJiGuang.position.x)
            {
                phy_gao_100.instance.rightJiLuleft = false;
            }
            else
            {
                phy_gao_100.instance.rightJiLuleft = true;

                if (phy_gao_100.instance.right.position.x - phy_gao_100.instance.zheGuangPian * 0.5f > phy_gao_100.instance.leftJiGuang.position.x)
                {
                    phy_gao_100.instance.rightNoRecordAfter = false;
                }
            }
        }

        // 碰撞后的速度
        phy_gao_100.instance.v1Late = phy_gao_100.instance.leftRigid.velocity.x;
        // The velocities are read at the same moment as the positions and direction tests above,
        // so all the recorded values describe one instant.
        phy_gao_100.instance.v2Late = phy_gao_100.instance.rightRigid.velocity.x;
    }
}
