/*
 * Turns current_dianliang_right into opposite tilts of two objects each frame. It also plays the
 * same hand animation as phy_gao_023_Qudianqi, mirrored to the right side: ShouMove sets the start
 * pose and flag, and Update advances it. A collision with an object named LEFT_DAOTI sets
 * isExchangeDianhe.
 */
using UnityEngine;

public class phy_gao_023_RightDaoti : MonoBehaviour
{
    public phy_gao_023_RightDaoti instance;
    public GameObject rightGold01;
    public GameObject rightGold02;
    public Transform rightPosition;


    //指纹旋转电量的偏角
    public float current_dianliang_right;
    public float angle_right;

    //手抓取相关
    public GameObject shou;
    private bool isTrue;
    private bool isDisappear;

    //检测导体与充电器相交时将电量交换
    private bool isExchangeDianhe;
    public GameObject qudianqi;
    public GameObject daotiRight;
    private float distanceDQudianqi;

    public GameObject labCtrl;
    // Use this for initialization
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        #region 动态显示指纹旋转的角度
        // Uses 0.8 degrees per unit, so 25 gives plus or minus 20 degrees, with rightGold01 and
        // rightGold02 rotating opposite ways about their local x axes.
        angle_right = 0.8f * current_dianliang_right;
        rightGold01.transform.localEulerAngles = new Vector3(angle_right, 0f, 0f);
        rightGold02.transform.localEulerAngles = new Vector3(-angle_right, 0f, 0f);
        #endregion

        distanceDQudianqi = qudianqi.transform.position.x - daotiRight.transform.position.x;

        #region 手抓取相关
        // Moves shou left and down until it is within 0.08 in x of this object, then back until it
        // is 0.2 away, then hides it.
        if (isTrue)
        {
            shou.transform.Translate(-0.65f * Time.deltaTime, -0.5f * Time.deltaTime, 0);
            if (shou.transform.position.x - this.transform.position.x <= 0.08f)
            {
                isTrue = false;
                isDisappear = true;
            }
        }
        if (isDisappear)
        {
            shou.transform.Translate(0.65f * Time.deltaTime, 0.5f * Time.deltaTime, 0);
            if (shou.transform.position.x - this.transform.position.x >= 0.2f)
            {
                shou.SetActive(false);
                isDisappear = false;
            }
        }
        #endregion
    }

    public void ShouMove()
    {
        shou.SetActive(true);
        isTrue = true;
        // Starts 0.237 to the right and 0.141 above, the mirror of the offset in
        // phy_gao_023_Qudianqi.ShouMove.
        shou.transform.position = new Vector3(this.transform.position.x + 0.237f, this.transform.position.y + 0.141f, transform.position.z);
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Exact name match; this class has no exit handler, so the flag stays set after contact
        // ends.
        if (collision.gameObject.name == "LEFT_DAOTI")
        {
            isExchangeDianhe = true;
        }
    }

}
