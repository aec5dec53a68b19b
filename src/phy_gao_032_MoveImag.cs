using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class phy_gao_032_MoveImag : MonoBehaviour
{
    public static phy_gao_032_MoveImag instance;
    //当前所在阶段
    public static int num = 0;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }
    private void Update()
    {
        // Clicks are allowed again once the mouse state returns to 0, after OnMoveImageClick
        // blocked them.
        if (Lab3D.mouseState == 0)
        {
            phy_gao_032.instance.canClick = true;
        }
    }
    public void OnMoveImageClick()
    {
        phy_gao_032.instance.image.SetActive(true);
        phy_gao_032.instance.image.transform.position = base.transform.parent.GetChild(2).transform.position;

        // If the text does not parse, stage is 0, so clearNum becomes -1.
        int stage = 0;
        int.TryParse(base.transform.GetChild(0).GetComponent<InputField>().text, out stage);

        // The typed stage is 1-based; clearNum is 0-based.
        phy_gao_032.instance.clearNum = stage - 1;

        phy_gao_032.instance.canClick = false;

    }
}
