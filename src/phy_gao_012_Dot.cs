/*
 * Runs the click logic for one dot: when it is on layer 8 and Lab3D.mouseState is 1, the dot
 * toggles between blackMat and redMat and updates phy_gao_012.instance.redDotNum. A dot that is
 * too close to the parent's first child, or clicked while zhiDai is not at scale 5, is refused. A
 * dot that breaks the spacing rules for red dots is also refused.
 */
using UnityEngine;

public class phy_gao_012_Dot : MonoBehaviour
{
    public Material blackMat;
    public Material redMat;

    private MeshRenderer mesh;
    public bool isRed;
    public static int offsetIndex;

    private void Start()
    {
        mesh = GetComponent<MeshRenderer>();
        isRed = false;
        offsetIndex = 0;
    }
    private void Update()
    {
        // Every handled path puts the dot back on layer 0, so one click is handled only once.
        if (gameObject.layer == 8)
        {
            if (Lab3D.mouseState == 1)
            {
                // The x offset is divided by 5 and compared with 0.15. Any dot under that
                // threshold is refused, and mouseState is reset.
                if ((transform.position.x - transform.parent.GetChild(0).position.x) / 5f < 0.15f)
                {
                    phy_gao_012.TiShiXuanQu15CMHouDeDian();
                    gameObject.layer = 0;
                    Lab3D.mouseState = 0;
                    ShowLine.IsResUse = true;
                    return;
                }
                if (phy_gao_012.instance.zhiDai.localScale != 5f * Vector3.one)
                {
                    gameObject.layer = 0;
                    ShowLine.UseObj = null;
                    return;
                }
                if (phy_gao_012.instance.redDotNum == 2)
                {
                    // offsetIndex is static and shared by every dot. It records the child-index
                    // gap between the first two red dots.
                    offsetIndex = phy_gao_012.instance.GetDotTraChild(2) - phy_gao_012.instance.GetDotTraChild(1);
                }
                if (isRed)
                {
                    (mesh).material = blackMat;
                    phy_gao_012.instance.redDotNum--;
                    isRed = false;
                }
                else
                {
                    isRed = true;
                    // The first gap equals the offsetIndex just set, so only the third gap really
                    // matters. For example, with indices 4 and 10, offsetIndex is 6, so the third
                    // dot must be at 16.
                    bool evenSpacing = phy_gao_012.instance.redDotNum == 2
                        && phy_gao_012.instance.GetDotTraChild(2) - phy_gao_012.instance.GetDotTraChild(1) == offsetIndex
                        && phy_gao_012.instance.GetDotTraChild(3) - phy_gao_012.instance.GetDotTraChild(2) == offsetIndex;
                    if (!evenSpacing && phy_gao_012.instance.redDotNum >= 2)
                    {
                        isRed = false;
                        if (phy_gao_012.instance.redDotNum == 2)
                        {
                            phy_gao_012.instance.OffsetIndexTiShi();
                        }
                    }
                    else if (phy_gao_012.instance.redDotNum == 1 && phy_gao_012.instance.GetDotTraChild(2) - phy_gao_012.instance.GetDotTraChild(1) < 5)
                    {
                        // With one red dot, a second dot less than 5 indices after the first is
                        // refused.
                        phy_gao_012.WuChaTiShi();
                        isRed = false;
                        gameObject.layer = 0;
                        Lab3D.mouseState = 0;
                        ShowLine.IsResUse = true;
                        return;
                    }
                    else
                    {
                        (mesh).material = redMat;
                        phy_gao_012.instance.redDotNum++;
                    }
                }
                phy_gao_012.instance.isChangeGangChiPos = false;
                gameObject.layer = 0;
                ShowLine.UseObj = null;
            }
        }
    }
}
