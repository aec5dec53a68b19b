/*
 * Drives one marker point on the tape. At start it finds its label texts, writes PointIndex into
 * one of them, and hides the labels when ShowText is off. Each frame, a mouse-button or trigger
 * release snaps the object named "Hand_Ruler" onto this point's x if the ruler lies inside this
 * point's Min to Max band.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PointIndexCtrl : MonoBehaviour
{
    public float PointIndex;
    public Text PointText;
    public Text TextPos;
    public Text Index;

    public float Min;
    public float Max;
    GameObject RuleObj;
    void Start()
    {
        PointText = transform.Find("Text002").GetComponent<Text>();
        PointText.text = PointIndex.ToString();

        // The object named Point_00 skips these lookups, so its TextPos and Index keep their
        // Inspector values, and the null check below allows for an empty TextPos.
        if (name != "Point_00")
        {
            TextPos = transform.Find("Text001").GetComponent<Text>();
            Index = transform.Find("IndexObj/TextIndex").GetComponent<Text>();
        }

        if (!Instance022.instance._phy_gao_022.ShowText)
        {
            if (TextPos != null)
            {
                TextPos.gameObject.SetActive(false);
            }
            PointText.gameObject.SetActive(false);
        }

        RuleObj = GameObject.Find("Hand_Ruler");
    }

    // Update is called once per frame
    void Update()
    {        
        if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
        {
            // Both bounds are inclusive; only x is moved, while the ruler keeps its y and z.
            if (RuleObj.transform.position.x >= Min && RuleObj.transform.position.x <= Max)
            {
                RuleObj.layer =LayerMask.NameToLayer( "RegularColor");
                Lab3D.UpdatePlayerAndPlayerControl();
                RuleObj.transform.position = new Vector3(transform.position.x, RuleObj.transform.position.y, RuleObj.transform.position.z);
            }
        }                      
    }

    public void RefreshTextPos()
    {
        if (PointIndex == 0)
        {
            return;
        }

        // Dividing both x values by 5 and then scaling by 100 equals (x minus zero x) times 20, so
        // x = 0.6 with zero at 0.1 gives "10.00cm".
        TextPos.text = "距读数0点：" + ((transform.position.x/5-Instance022.instance._phy_gao_022.PointZeroPos.position.x/5) * 100).ToString("f2") + "cm";
    }
}
