/*
 * Lets weights be loaded onto a moving cart and then laid out on it. Each weight's Update, while
 * the mouse state is 1 and the cart is moving, parents the weight under its gouMaTra and adds it
 * to a static list and count shared by all instances. When phy_gao_012 sets isChangeGouMa20Pos,
 * ChangeGouMaPos places the listed weights in a fixed pattern. Each instance's Start clears that
 * shared list and count.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class phy_gao_012_GouMa2g : MonoBehaviour
{
    public Transform gouMaTra;

    /// <summary>
    /// Shared count of loaded weights; Update raises it together with each list add, so it matches
    /// the list length.
    /// </summary>
    public static int gouMaNum;
    public Vector3 resetPos;

    public static List<Transform> gouMaInTuoPan;

    void Start()
    {
        gouMaInTuoPan = new List<Transform>();
        resetPos = transform.position;
        gouMaNum = 0;
    }

    // Update is called once per frame
    void Update()
    {
        //当钩码接触到实验台（位置超过1m）或者是接触到挂钩则不再作受力分析
        if (transform.position.x < 1.4f || gameObject.layer == 8)
        {
            return;
        }
        //要挂进挂钩
        if (phy_gao_012.instance.isChangeGouMa20Pos)
        {
            // Setting the mouse state to 0 keeps the loading branch below from adding more weights
            // on later frames.
            Lab3D.mouseState = 0;
            ChangeGouMaPos();
            return;
        }

        if (Lab3D.mouseState == 1)
        {
            // A stationary cart picks up nothing this frame.
            if (phy_gao_012.instance.carRigid.velocity == Vector3.zero)
            {
                return;
            }
            // Skipping listed weights stops a held weight from being counted again every frame.
            if (gouMaInTuoPan.Contains(transform))
            {
                return;
            }
            //让选中的钩码变成车的子物体
            transform.parent = gouMaTra;
            gouMaInTuoPan.Add(transform);
            gouMaNum++;
            ShowLine.IsResUse = true;
        }

    }

    /// <summary>
    /// 改变钩码的位置
    /// </summary>
    public static void ChangeGouMaPos()
    {
        // Each weight is reparented to its own gouMaTra, found through its component.
        for (int i = 0; i < gouMaNum; i++)
        {
            //让所有的钩码进入到车的身体里面
            gouMaInTuoPan[i].parent = gouMaInTuoPan[i].GetComponent<phy_gao_012_GouMa2g>().gouMaTra;
        }
        // Only counts 1 to 5 get a layout; other counts just reparent. For example, 4 weights form
        // a 2x2 grid at ±0.0025 on x and z.
        if (gouMaNum == 1)
        {
            gouMaInTuoPan[0].localPosition = Vector3.zero;
        }
        else if (gouMaNum == 2)
        {
            gouMaInTuoPan[0].localPosition = new Vector3(-0.0025f, 0, 0);
            gouMaInTuoPan[1].localPosition = new Vector3(0.0025f, 0, 0);
        }
        else if (gouMaNum == 3)
        {
            gouMaInTuoPan[0].localPosition = new Vector3(-0.0025f, 0, 0.00225f);
            gouMaInTuoPan[1].localPosition = new Vector3(0.0025f, 0, 0.00225f);
            gouMaInTuoPan[2].localPosition = new Vector3(0.0000f, 0, -0.00225f);
        }
        else if (gouMaNum == 4)
        {
            gouMaInTuoPan[0].localPosition = new Vector3(-0.0025f, 0, 0.0025f);
            gouMaInTuoPan[1].localPosition = new Vector3(0.0025f, 0, 0.0025f);
            gouMaInTuoPan[2].localPosition = new Vector3(-0.0025f, 0, -0.0025f);
            gouMaInTuoPan[3].localPosition = new Vector3(0.0025f, 0, -0.0025f);
        }
        else if (gouMaNum == 5)
        {
            gouMaInTuoPan[0].localPosition = new Vector3(0.0000f, 0, 0.00225f);
            gouMaInTuoPan[1].localPosition = new Vector3(0.005f, 0, 0.00225f);
            gouMaInTuoPan[2].localPosition = new Vector3(-0.005f, 0, 0.00225f);
            gouMaInTuoPan[3].localPosition = new Vector3(0.0025f, 0, -0.00225f);
            gouMaInTuoPan[4].localPosition = new Vector3(-0.0025f, 0, -0.00225f);
        }
    }

}
