/*
 * Shows or hides the detail child of three objects named 精度-10, 精度-20 and 精度-50. While IsChange is
 * set, Update follows ShowLine.NormalTr. When IsChange is clear, mouse enter and exit on the
 * object holding this script control the matching detail.
 */
using UnityEngine;

/// <summary>
/// 精度控制
/// </summary>
public class JingDuTipCtrl : MonoBehaviour
{
    private GameObject JingDuTip10;
    private GameObject JingDuTip20;
    private GameObject JingDuTip50;


    void Start()
    {
        //精度表格控制
        JingDuTip10 = GameObject.Find("精度-10").transform.Find("详情").gameObject;
        // GameObject.Find ignores inactive objects, so all three parents must be active at Start.
        // Every instance of the script looks up all three.
        JingDuTip20 = GameObject.Find("精度-20").transform.Find("详情").gameObject;
        JingDuTip50 = GameObject.Find("精度-50").transform.Find("详情").gameObject;
    }

    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            // While NormalTr is set, the method returns before the hide step. A detail shown
            // earlier stays active until NormalTr becomes null, even if NormalTr moves to another
            // object.
            if (ShowLine.NormalTr != null)
            {
                if (ShowLine.NormalTr.name == "精度-10")
                {
                    JingDuTip10.SetActive(true);
                }


                if (ShowLine.NormalTr.name == "精度-20")
                {
                    JingDuTip20.SetActive(true);
                }


                if (ShowLine.NormalTr.name == "精度-50")
                {
                    JingDuTip50.SetActive(true);
                }
                return;
            }
            JingDuTip10.SetActive(false);
            JingDuTip20.SetActive(false);
            JingDuTip50.SetActive(false);
        }
    }


    public void OnMouseEnter()
    {
        // Acts only when this object's own name matches one of the three; on any other object,
        // enter and exit do nothing.
        if (this.gameObject.name == "精度-10")
        {
            JingDuTip10.SetActive(true);
            return;
        }

        if (this.gameObject.name == "精度-20")
        {
            JingDuTip20.SetActive(true);
            return;
        }

        if (this.gameObject.name == "精度-50")
        {
            JingDuTip50.SetActive(true);
            return;
        }

    }

    public void OnMouseExit()
    {
        if (this.gameObject.name == "精度-10")
        {
            JingDuTip10.SetActive(false);
            return;
        }

        if (this.gameObject.name == "精度-20")
        {
            JingDuTip20.SetActive(false);
            return;
        }

        if (this.gameObject.name == "精度-50")
        {
            JingDuTip50.SetActive(false);
            return;
        }
    }
}
