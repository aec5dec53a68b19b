/*
 * Handles clicks on one marker point: in the selection phase it toggles the point as chosen, up to
 * 10, and rejects points too close to the first point; in the measurement phase it toggles a green
 * measurement mark. The chosen and measured lists, the phase flags, putNums and timesTable all
 * live on phy_gao_003.instance, and every point updates them each frame, so renumbering and
 * rebuilding depend on every point's state.
 */
using System.Collections.Generic;
using UnityEngine;

public class phy_gao_003_Point : MonoBehaviour
{
    public Material red;

    public Material black;

    public Material green;

    public int num = 0;

    public int num1 = 0;

    private void Start()
    {
    }

    private void Update()
    {
        // Layer 8 together with mouseState 1 marks a pending click on this point; isNext limits
        // this branch to the selection phase.
        if (gameObject.layer == 8 && Lab3D.mouseState == 1 && phy_gao_003.instance.isNext)
        {
            // The x distance from points[0] is divided by 5 and must reach 0.15, so points less
            // than 0.75 units to the right are refused with a hint and the click is consumed.
            if ((transform.position.x - phy_gao_003.instance.points[0].transform.position.x) / 5f < 0.15f)
            {
                phy_gao_003.TiShiXuanQu15CMHouDeDian();
                gameObject.layer = 0;
                Lab3D.mouseState = 0;
                ShowLine.IsResUse = true;
                return;
            }

            // Once 10 points are chosen, only an already chosen point (num 1) passes, and clicking
            // it deselects it.
            if (phy_gao_003.instance.chosePoints.Count < 10 || num == 1)
            {
                if (num == 0)
                {
                    GetComponent<MeshRenderer>().material = new Material(red);
                    num = 1;
                    transform.GetChild(0).gameObject.SetActive(true);
                    phy_gao_003.instance.chosePoints.Add(gameObject);
                }
                else if (num == 1)
                {
                    GetComponent<MeshRenderer>().material = new Material(black);
                    num = 0;
                    transform.GetChild(0).gameObject.SetActive(false);
                    transform.GetChild(0).GetComponent<TextMesh>().text = "";
                    phy_gao_003.instance.chosePoints.Remove(gameObject);
                }
            }
        }

        if (gameObject.layer == 8 && Lab3D.mouseState == 1 && phy_gao_003.instance.chosePoints.Count >= 10 && phy_gao_003.instance.isNext)
        {
            phy_gao_003.TiShiYiXuanMan();
        }

        // Outside the measurement phase every frame renumbers the visible labels 0, 1, 2… in
        // points order and stores each chosen point's index in putNums.
        if (phy_gao_003.instance.chosePoints.Count <= 10 && !phy_gao_003.instance.isdepend)
        {
            phy_gao_003.instance.putNums.Clear();
            int index = 0;
            for (int i = 0; i < phy_gao_003.instance.points.Count; i++)
            {
                if (phy_gao_003.instance.points[i].transform.GetChild(0).gameObject.activeSelf)
                {
                    phy_gao_003.instance.points[i].transform.GetChild(0).GetComponent<TextMesh>().text = index.ToString();
                    index++;
                    phy_gao_003.instance.putNums.Add(i);
                }
            }
        }

        // Entries are 0.02 per index step from the first chosen point, e.g. putNums 3, 8, 13 gives
        // 0, 0.1, 0.2; a step of exactly 5 stores the literal 0.1f.
        if (phy_gao_003.instance.timesTable.Count != phy_gao_003.instance.putNums.Count)
        {
            phy_gao_003.instance.timesTable.Clear();
            for (int i = 0; i < phy_gao_003.instance.putNums.Count; i++)
            {
                if (phy_gao_003.instance.putNums[i] - phy_gao_003.instance.putNums[0] == 5)
                {
                    phy_gao_003.instance.timesTable.Add(0.1f);
                }
                else
                {
                    phy_gao_003.instance.timesTable.Add((phy_gao_003.instance.putNums[i] - phy_gao_003.instance.putNums[0]) * 0.02f);
                }
            }
        }

        // While celiangN is below 10, a click here toggles green; toggling off restores red if the
        // point is still chosen (num 1), otherwise black.
        if (gameObject.layer == 8 && Lab3D.mouseState == 1 && phy_gao_003.instance.isdepend && !phy_gao_003.instance.isNext && phy_gao_003.instance.celiangN < 10)
        {
            if (num1 == 0)
            {
                GetComponent<MeshRenderer>().material = new Material(green);
                num1 = 1;
                phy_gao_003.instance.celiangPoints.Add(gameObject);
            }
            else if (num1 == 1)
            {
                if (num == 1)
                {
                    GetComponent<MeshRenderer>().material = new Material(red);
                }
                else
                {
                    GetComponent<MeshRenderer>().material = new Material(black);
                }
                phy_gao_003.instance.celiangPoints.Remove(gameObject);
                num1 = 0;
            }
        }

        // Resetting the layer and mouseState consumes the click so the next frame does not handle
        // it again.
        if (gameObject.layer == 8)
        {
            gameObject.layer = 0;
            if (Lab3D.mouseState == 1)
            {
                Lab3D.mouseState = 0;
                ShowLine.IsResUse = true;
            }
        }
    }

    public phy_gao_003_Point()
    {
        cH8IXcwQY4Peh2qpAn.xrUtBVoaXtCT6B0w6a.jJ3ZUugzlbB5O();
    }
}
