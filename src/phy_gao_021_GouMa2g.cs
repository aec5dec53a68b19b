/*
 * Puts a piece onto a tray when a click arrives while the car is not moving. If the piece is left
 * of x 1.4 and the setup is balanced, it is parented, counted, added to a static list and weighted
 * by +0.002. All listed pieces are then laid out in a fixed pattern for one to five pieces. The
 * count and list are static, so every instance shares them.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class phy_gao_021_GouMa2g : MonoBehaviour
{
    public Transform gouMaTra;
    /// <summary>
    /// Update keeps this equal to the list's count; ChangeGouMaPos reads the list up to this count.
    /// </summary>
    public static int gouMaNum;
    public Vector3 resetPos;
    public static List<Transform> gouMaInTuoPan;
    void Start()
    {
        resetPos = transform.position;
        // Each instance's Start resets the shared count and list.
        gouMaNum = 0;
        gouMaInTuoPan = new List<Transform>();
    }

    void Update()
    {
        if (gameObject.layer == 8 && Lab3D.mouseState == 1 && Instance021.instance._phy_gao_021.TheCarMove == false)
        {
            // Clearing mouseState uses up the click even if the position or balance test below
            // fails.
            Lab3D.mouseState = 0;
            ShowLine.IsResUse = true;

            if (transform.position.x < 1.4f && Instance021.instance._phy_gao_021.isBalance)
            {
                transform.parent = gouMaTra;
                gouMaNum++;
                Instance021.instance._phy_gao_021.GoMaMass += 0.002f;
                gouMaInTuoPan.Add(transform);
                ChangeGouMaPos();
            }
        }
    }

    public static void ChangeGouMaPos()
    {
        // Offsets are in gouMaTra's local space. For example, three pieces place two at z 0.00225
        // and one centred at z -0.00225. With more than five, pieces are reparented but not moved.
        for (int i = 0; i < gouMaNum; i++)
        {
            gouMaInTuoPan[i].parent = gouMaInTuoPan[i].GetComponent<phy_gao_021_GouMa2g>().gouMaTra;
        }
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
            gouMaInTuoPan[2].localPosition = new Vector3(0, 0, -0.00225f);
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
            gouMaInTuoPan[0].localPosition = new Vector3(0, 0, 0.00225f);
            gouMaInTuoPan[1].localPosition = new Vector3(0.005f, 0, 0.00225f);
            gouMaInTuoPan[2].localPosition = new Vector3(-0.005f, 0, 0.00225f);
            gouMaInTuoPan[3].localPosition = new Vector3(0.0025f, 0, -0.00225f);
            gouMaInTuoPan[4].localPosition = new Vector3(-0.0025f, 0, -0.00225f);
        }
    }
}
