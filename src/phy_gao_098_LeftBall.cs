/*
 * Handles this ball's collisions with colliders named "L" or "R", reading and writing shared state
 * on the phy_gao_098 singleton. When the slider is at 1, an "L" hit resets ballIn's local pose.
 * Once started, that hit then either counts hits or stops ballIn or launches ballOut at maxV. At
 * other slider values, an "L" hit gives the chosen ball maxV divided by one plus the slider value.
 * Any "R" hit sets isPengZhuang and increments smallCount.
 */
using RobustFsm.Interface;
using UnityEngine;

public class phy_gao_098_LeftBall : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }

    public void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.name == "L" && phy_gao_098.instance.mSlider.value == 1f)
        {
            phy_gao_098.instance.ballIn.localPosition = new Vector3(0f, 0f, 0.25f);
            phy_gao_098.instance.ballIn.localEulerAngles = new Vector3(-90f, 0f, 0f);
            if (phy_gao_098.instance.isStart)
            {
                // While the SingleKong flag is true, the return skips the velocity branch below.
                if (SingleKong<bool>.GetInstance().getValue())
                {
                    phy_gao_098.instance.smallCount++;
                    // Every even count rotates ballIn's grandparent; odd counts clear isDropRight
                    // instead.
                    if (phy_gao_098.instance.smallCount % 2 == 0)
                    {
                        phy_gao_098.instance.ballIn.parent.parent.localEulerAngles = new Vector3(90f, 90f, 90f);
                    }
                    else
                    {
                        phy_gao_098.instance.isDropRight = false;
                    }
                    return;
                }
                if (phy_gao_098.instance.isDropRight)
                {
                    phy_gao_098.instance.ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
                }
                else
                {
                    phy_gao_098.instance.ballOut.GetComponent<Rigidbody>().velocity = Vector3.left * phy_gao_098.instance.maxV;
                }
            }
        }
        if (collision.collider.name == "R" && phy_gao_098.instance.mSlider.value == 1f)
        {
            phy_gao_098.instance.isPengZhuang = true;
            phy_gao_098.instance.smallCount++;
        }
        if (collision.collider.name == "L" && phy_gao_098.instance.mSlider.value != 1f)
        {
            if (phy_gao_098.instance.isDropRight)
            {
                // Example: with maxV 4 and slider 3, ballIn moves right at 4 / (1 + 3) = 1.
                phy_gao_098.instance.ballIn.GetComponent<Rigidbody>().velocity = Vector3.right * phy_gao_098.instance.maxV / (1f + phy_gao_098.instance.mSlider.value);
            }
            else
            {
                phy_gao_098.instance.ballOut.GetComponent<Rigidbody>().velocity = Vector3.left * phy_gao_098.instance.maxV / (1f + phy_gao_098.instance.mSlider.value);
            }
        }
        if (collision.collider.name == "R" && phy_gao_098.instance.mSlider.value != 1f)
        {
            phy_gao_098.instance.isPengZhuang = true;
            phy_gao_098.instance.smallCount++;
        }
    }
}
