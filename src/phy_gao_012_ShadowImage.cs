/*
 * Moves a shared marker onto the clicked object, or hides it when it is already there. Each method
 * writes a matching index to phy_gao_012.instance.clearInt.
 */
using UnityEngine;

public class phy_gao_012_ShadowImage : MonoBehaviour
{
    /// <summary>
    /// The fields are static, so every instance shares the same two markers. Each Start looks them
    /// up again by name, and one is left null if its object is not found.
    /// </summary>
    public static Transform biao3ImageTra;
    public static Transform biao2ImageTra;
    // Start is called before the first frame update
    void Start()
    {
        if (GameObject.Find("ShadowImage") != null)
        {
            biao2ImageTra = GameObject.Find("ShadowImage").transform;
        }
        if (GameObject.Find("ShadowPointer") != null)
        {
            biao3ImageTra = GameObject.Find("ShadowPointer").transform;
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// 显示表三的影像
    /// </summary>
    public void Biao3ShowImage()
    {
        // Clicking the object the marker already sits on hides the marker and sets clearInt to -1.
        // Any other click shows the marker and moves it here.
        if (biao3ImageTra.gameObject.activeSelf == true)
        {
            if (biao3ImageTra.position == transform.position)
            {
                biao3ImageTra.gameObject.SetActive(false);
                phy_gao_012.instance.clearInt = -1;
                return;
            }
        }
        if (biao3ImageTra.gameObject.activeSelf == false)
        {
            biao3ImageTra.gameObject.SetActive(true);
        }
        biao3ImageTra.position = transform.position;
        // The parent's name must parse as an integer, or int.Parse throws. A parent named "2"
        // gives clearInt 3.
        phy_gao_012.instance.clearInt = int.Parse(transform.parent.name) + 1;
    }

    /// <summary>
    /// 显示表二的影像
    /// </summary>
    public void Biao2ShowImage()
    {
        // This works like Biao3ShowImage but moves the marker found as "ShadowImage".
        if (biao2ImageTra.gameObject.activeSelf == true)
        {
            if (biao2ImageTra.position == transform.position)
            {
                biao2ImageTra.gameObject.SetActive(false);
                phy_gao_012.instance.clearInt = -1;
                return;
            }
        }
        if (biao2ImageTra.gameObject.activeSelf == false)
        {
            biao2ImageTra.gameObject.SetActive(true);
        }
        biao2ImageTra.position = transform.position;
        phy_gao_012.instance.clearInt = int.Parse(transform.parent.name) + 1;
    }
}
