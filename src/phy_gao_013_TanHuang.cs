/*
 * Separates a joined pair of pieces when one is dragged far enough apart along x. While the shared
 * isTogether flag and the static canSeparate flag are both true, each frame with Lab3D.mouseState
 * 1 on a layer-8 object records the position and keeps its extreme x in downPos. When the piece
 * moves more than 0.03 units outward from that extreme, isTogether is cleared.
 */
using UnityEngine;
using DG.Tweening;

public partial class phy_gao_013_TanHuang : MonoBehaviour
{
    public float time;
    public Vector3 downPos, upPos;
    public static bool canSeparate;
    TCControler tc;//测试用

    //---射线的使用--
    public bool isSelectLookMove;//是否点击
    public float moveSpeed;//拖动速度
    public Quaternion resetRotation;
    //---射线的使用--

    void Start()
    {
        time = 0;

        downPos = upPos = Vector3.zero;

        // canSeparate is static, so this reset affects every instance.
        canSeparate = false;
    }
    void Update()
    {
        if (phy_gao_013.instance.isTogether)
        {
            if (canSeparate)
            {
                if (gameObject.layer == 8)
                {
                    //---射线使用---
                    if (Lab3D.mouseState == 1)
                    {
                        upPos = transform.position;

                        if (transform.gameObject.name == "009-yanzhi3-2")
                        {
                            // downPos keeps the smallest x reached; for example, 1.00 then 1.04
                            // gives 0.04, which exceeds 0.03 and separates.
                            if (downPos.x > transform.position.x)
                            {
                                downPos = transform.position;
                            }

                            if ((upPos - downPos).x > 0.03f)
                            {
                                phy_gao_013.instance.isTogether = false;
                                return;
                            }
                        }
                        else if (transform.gameObject.name == "009-yanzhi3-1")
                        {
                            // This mirrors the other piece: it keeps the largest x and needs a
                            // move beyond -0.03.
                            if (downPos.x < transform.position.x)
                            {
                                downPos = transform.position;
                            }

                            if ((upPos - downPos).x < -0.03f)
                            {
                                phy_gao_013.instance.isTogether = false;
                            }
                        }
                    }
                    //---射线使用---
                }
            }
        }
    }
}
