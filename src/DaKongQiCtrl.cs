/*
 * Tracks in RightPos whether a collider named Sphere is inside this trigger. WarnMess calls
 * phy_gao_090.TiShiBuNengBaMuSai when SLPwater has zero height, or when it is below 1.92 while
 * _phy_gao_090.IsAddWater is set, unless the TiShiCtrl message is already showing.
 */
using UnityEngine;

public class DaKongQiCtrl : MonoBehaviour
{
    public bool RightPos;
	// Use this for initialization
	void Start () {
        RightPos = false;
    }

    public GameObject SLPwater;
    public phy_gao_090 _phy_gao_090;
    public void WarnMess()
    {
        if (TiShiCtrl.instance._Message.gameObject.activeSelf)
        {
            return;
        }
        if (SLPwater.transform.localScale.y == 0)
        {
            phy_gao_090.TiShiBuNengBaMuSai();
        }
        else if (SLPwater.transform.localScale.y < 1.92 && _phy_gao_090.IsAddWater)
        {
            phy_gao_090.TiShiBuNengBaMuSai();
        }
    }

    private void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.name == "Sphere")
        {
            RightPos = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        // Any leaving collider clears the flag, not only Sphere; OnTriggerStay sets it again if
        // Sphere is still inside.
        RightPos = false;
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.name == "Sphere")
        {
            RightPos = true;
        }
    }
}
