/*
 * Each frame, measures how far the car moved along x relative to gunluan and passes that shift on:
 * gouma, lahuan and every cishiNums object drop by 0.7 of it, and paper slides by it in x. Then
 * rescales the horizontal and vertical line pieces from the gunluan–tiehuan gap.
 */
using UnityEngine;

public class phy_gao_003_SmallCar : MonoBehaviour
{
    public GameObject gunluan, gouma, tiehuan, paper, lahuan, horizontal, vertical, labCtrl;

    public float distanceXG;
    float distanceTG;
    float distanceGG;

    // Start is called before the first frame update
    void Start()
    {
        distanceXG = gunluan.transform.position.x - transform.position.x;
        distanceTG = gunluan.transform.position.x - tiehuan.transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {
        float distanceDiff;

        // The shift is last frame's gap minus this one: a gap going from 2.0 to 1.9 lowers the
        // hanging objects by 0.07 and moves paper by +0.1.
        distanceDiff = gunluan.transform.position.x - transform.position.x;
        gouma.transform.position = new Vector3(gouma.transform.position.x, gouma.transform.position.y - ((distanceXG - distanceDiff) * 0.7f), gouma.transform.position.z);
        lahuan.transform.position = new Vector3(lahuan.transform.position.x, lahuan.transform.position.y - ((distanceXG - distanceDiff) * 0.7f), lahuan.transform.position.z);
        paper.transform.position = new Vector3(paper.transform.position.x + (distanceXG - distanceDiff), paper.transform.position.y, paper.transform.position.z);

        //给砝码位置赋值
        for (int i = 0; i < labCtrl.GetComponent<phy_gao_003>().cishiNums.Count; i++)
        {
            labCtrl.GetComponent<phy_gao_003>().cishiNums[i].transform.position = new Vector3(labCtrl.GetComponent<phy_gao_003>().cishiNums[i].transform.position.x, labCtrl.GetComponent<phy_gao_003>().cishiNums[i].transform.position.y - ((distanceXG - distanceDiff) * 0.7f), labCtrl.GetComponent<phy_gao_003>().cishiNums[i].transform.position.z);
        }

        // Storing the current gap keeps the next shift per-frame; without it the same offset would
        // be applied again every frame.
        distanceXG = distanceDiff;

        ChangeLineScal();
    }

    void ChangeLineScal()
    {
        float distanceDiff;
        float tmpScal1 = 0;
        float tmpScal2 = 0;

        distanceDiff = gunluan.transform.position.x - tiehuan.transform.position.x;
        // Lerp clamps its ratio to [0,1]: at the Start gap the horizontal scale is 1.127 and the
        // vertical 0.04 * 0.7 + 0.012 = 0.04; at half the gap they are 0.5635 and 0.43445.
        tmpScal1 = Mathf.Lerp(0, 1.127f, distanceDiff / distanceTG);
        tmpScal2 = 1.167f - tmpScal1;
        horizontal.transform.localScale = new Vector3(tmpScal1, 1, 1);
        vertical.transform.localScale = new Vector3(1, tmpScal2 * 0.7f + 0.012f, 1);
        return;
    }
}
