/*
 * Holds one shared access point to this experiment's components and resets the movable points when
 * the experiment starts. Awake publishes the instance and reads phy_gao_037 and
 * phy_gao_DianXueVRMove from the same GameObject, so other scripts can use them only after Awake
 * has run.
 */
using UnityEngine;

public class Instance037 : MonoBehaviour {

  //任何类的实例
   public static Instance037 instance;  

    public phy_gao_037 _phy_gao_037;
     public DaoXianObjColliderCtrl DaoXianObjColliderCtrl;
    public JieXianZhuColliderCtrl _JieXianZhuColliderCtrl;
    public bool BuZhouTwo, BuZhouThree, BuZhouFour, BuZhouFive, BuZhouSix;
    public phy_gao_DianXueVRMove _DianXueVRMove;
    public bool IsStart;
    private void Awake()
    {
        instance = this;
        _phy_gao_037 = gameObject.GetComponent<phy_gao_037>();
        _DianXueVRMove = GetComponent<phy_gao_DianXueVRMove>();
    }

    /// <summary>
    /// The reset runs only when the first moveObj is tagged "Last". It needs at least one moveObj,
    /// and reset lists at least as long as moveObjs.
    /// </summary>
    public void CheckIsStart()
    {
        IsStart = true;
        _DianXueVRMove.enabled = false;//防报错---在声音播报长沙的过程中，频繁点击在此机器穴位过程中会报错
        // After this pass every tag is "Point", so calling it again does not reset anything.
        if (_DianXueVRMove.moveObjs[0].moveTra.tag=="Last")
        {
            for (int i = 0; i < _DianXueVRMove.moveObjs.Length; i++)
            {
                _DianXueVRMove.moveObjs[i].moveTra.tag = "Point";
                //重置位置旋转
                _DianXueVRMove.moveObjs[i].moveTra.position = _DianXueVRMove.resetPosList[i];
                _DianXueVRMove.moveObjs[i].moveTra.rotation = _DianXueVRMove.resetRotList[i];
                for (int j = 0; j < _DianXueVRMove.moveObjs[i].moveCp.Length; j++)
                {
                    _DianXueVRMove.moveObjs[i].moveCp[j].position = _DianXueVRMove.moveObjs[i].moveFollow[j].position;//穴位位置改为跟随目标的位置初始化,其实原理一样都可以实现贝兹路径，只是这个是第二个传过ts

                }
            }
            // This runs once, after every point is back in place.
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }
}
