/*
 * Turns current_dianliang_left, which the exchange script sets each frame, into opposite x
 * rotations of leftGold01 and leftGold02. It also runs a two-phase move of shou that ShouMove
 * starts.
 */
using UnityEngine;

public class phy_gao_023_LeftDaoti : MonoBehaviour
{
    public phy_gao_023_LeftDaoti instance;
    public GameObject leftGold01;
    public GameObject leftGold02;
    public Transform leftPosition;
    public float current_dianliang_left;
    public float angle_left;
    public GameObject shou;
    private bool isTrue;
    private bool isDisappear;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        // 0.8 degrees per unit; a value of 10 gives 8 and -8 degrees.
        angle_left = 0.8f * current_dianliang_left;
        leftGold01.transform.localEulerAngles = new Vector3(angle_left, 0, 0);
        leftGold02.transform.localEulerAngles = new Vector3(-angle_left, 0, 0);
        if (isTrue)//一直检测这个值，如果变成true，就开始播动画
        {
            // Moves toward this object until the x gap is 0.08 or less, then the return phase
            // begins.
            shou.transform.Translate(0.65f * Time.deltaTime, -0.5f * Time.deltaTime, 0);
            if (transform.position.x - shou.transform.position.x <= 0.08f)
            {
                isTrue = false;
                isDisappear = true;
            }
        }
        if (isDisappear)
        {
            // Moves back until the x gap reaches 0.2, then hides.
            shou.transform.Translate(-0.65f * Time.deltaTime, 0.5f * Time.deltaTime, 0);
            if (transform.position.x - shou.transform.position.x >= 0.2f)
            {
                shou.SetActive(false);
                isDisappear = false;
            }
        }
    }
    /// <summary>
    /// Shows shou at a fixed offset from this object and starts the approach.
    /// </summary>
    public void ShouMove()
    {
        shou.SetActive(true);
        isTrue = true;
        shou.transform.position = new Vector3(transform.position.x - 0.237f, transform.position.y + 0.141f, transform.position.z);

    }


}
