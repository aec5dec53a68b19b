/*
 * Publishes the most recently awakened instance as a static reference and caches sibling
 * components from its GameObject, so scripts such as CPCtrl reach shared state like BuZhou_Two
 * through Instance089.instance.
 */
using UnityEngine;
public class Instance089 : MonoBehaviour
{
    public static Instance089 instance;
    public phy_gao_089 _phy_gao_089;

    public LineCtrl _LineCtrl;
    public CPCtrl _CPCtrl;
    public _YiDong_S _YiDong;
    public bool BuZhou_Two;
    public float VROperatorAngleX, VROperatorAngleY, VROperatorAngleZ;
    bool IsFirstFrameDown;
    void Awake()
    {
        instance = this;


        _phy_gao_089 = GetComponent<phy_gao_089>();
        _CPCtrl = gameObject.GetComponent<CPCtrl>();
        _LineCtrl = gameObject.gameObject.GetComponent<LineCtrl>();
        _YiDong = gameObject.GetComponent<_YiDong_S>();
    }
    private void Update()
    {

    }
    public void OnApplicationQuit()
    {
     
    }

}
