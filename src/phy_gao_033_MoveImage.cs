/*
 * Picks a table row for removal: a click shows the shared marker over the row and stores the row's
 * zero-based index in clearNum for OnChoseClearClick. Clicking is blocked until Lab3D.mouseState
 * returns to 0.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class phy_gao_033_MoveImage : MonoBehaviour
{
    public static phy_gao_033_MoveImage instance;

    public static int num;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        if (Lab3D.mouseState == 0)
        {
            phy_gao_033.instance.canClick = true;
        }
    }

    public void OnMoveImageClick()
    {
        if (!phy_gao_033.instance.image.activeSelf)
        {
            phy_gao_033.instance.image.SetActive(true);
        }
        int row;
        int.TryParse(transform.GetChild(0).GetComponent<InputField>().text, out row);
        // The row label is 1-based, so row 1 becomes index 0.
        phy_gao_033.instance.clearNum = row-1;
        phy_gao_033.instance.image.transform.position = transform.parent.GetChild(2).transform.position;
        phy_gao_033.instance.canClick = false;
    }
}
